// Stand-in for the Adjust SDK's event: a token and an optional revenue.
namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public string eventToken;

        public double? revenue;

        public string currency;

        public AdjustEvent(string eventToken)
        {
            this.eventToken = eventToken;
        }

        public void setRevenue(double amount, string currency)
        {
            revenue = amount;
            this.currency = currency;
        }
    }
}
