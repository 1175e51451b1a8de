// Stand-in for the Google Play billing plug-in's product details.
public class GoogleSkuInfo
{
}
