using System;
using Xunit;

/// <summary>A server whose new characters start with two Iron Swords, 10 Debris and 5 Crystals.</summary>
public sealed class FurnaceServer : IDisposable
{
    public readonly ServerProcess Server = new ServerProcess("101001:2,50004:10,50005:5");

    public void Dispose()
    {
        Server.Dispose();
    }
}

/// <summary>
/// The guild's smelting furnace, opened by a guild's founder (level and gold through test_player.php):
/// built, then breaking equipment down and making it (Furnace.Level, .Decompose, .Synthetic).
/// </summary>
public class FurnaceTests : IClassFixture<FurnaceServer>
{
    private const string Furnace = "UIRoot/SmeltingFurnace_Panel/";
    private const string Making = Furnace + "m_ComposeOnGoingGrid02/Item101002/";
    private const string MakeASword = "click " + Furnace + "m_ComposeGrid01/Item101002\nshow\nclick UIRoot/ComposeEquipment_Dlg/m_OkBtn\n";

    private readonly ServerProcess m_Server;

    public FurnaceTests(FurnaceServer server)
    {
        m_Server = server.Server;
    }

    /// <summary>A new player who founds a guild and opens its furnace with the commands after it.</summary>
    private string FounderAtTheFurnace(string nickname, string commands)
    {
        string prefs = m_Server.NewPlayer(nickname, "level=7&gold=300");
        return m_Server.Play(GameRun.LogBackIn + "click UIRoot/TopUI_Dlg/m_GuildBtn\n" +
            "type UIRoot/GuildHomeEmpty_Panel/m_GuildCreatePanel/m_NameField " + nickname + "s\n" +
            "click UIRoot/GuildHomeEmpty_Panel/m_GuildCreatePanel/m_CreateBtn\nclick UIRoot/GuildHome_Panel/m_FurnanceBtn\n" + commands, prefs);
    }

    [Fact]
    public void TheBuiltFurnaceBreaksASwordDownAndMakesOneThatGoldSpeedsUp()
    {
        string output = FounderAtTheFurnace("Smith", "show\nclick " + Furnace + "m_FurnanceUpgradeBtn\nshow\n" +
            "click " + Furnace + "m_DecomposeGrid01/Item101001\nshow\nclick UIRoot/DeComposeEquipment_Dlg/m_OkBtn\nshow\n" +
            "click " + Furnace + "m_Tabs/1\n" + MakeASword + "click " + Furnace + "m_Tabs/2\nshow\nwait 100\nclick " + Making + "m_SpeedupObj/m_SpeedUpBtn\n" +
            "type UIRoot/SmeltingFurnaceCD_Dlg/m_InputField 30\nwait 2\nclick UIRoot/SmeltingFurnaceCD_Dlg/m_OkButton\nwait 2\nshow\n" +
            "click " + Making + "m_ReceiveBtn\nshow");
        Assert.Contains(Furnace + "m_FurnanceLevel: label \"Smeltingfurnace level 0\"", output);
        Assert.Contains(Furnace + "m_FurnanceLevel: label \"Smeltingfurnace level 1\"", output);
        Assert.Contains(Furnace + "m_FurnanceUpObj/m_FurnanceCD: label \"Smeltingfurnace level up time 3 59 5", output);
        Assert.Contains("UIRoot/DeComposeEquipment_Dlg/m_CostPower: label \"Smeltingfurnace decompose cost 10\"", output);
        Assert.Contains("UIRoot/DeComposeEquipment_Dlg/m_MaterialList/0/m_Label: label \"×3\"", output);
        Assert.Contains("On_EquipSplitResult:4 0 2", output);
        Assert.Contains(Furnace + "m_DecomposeGrid01/Item101001/m_NumLabel: label \"×1\"", output);
        Assert.Contains(Furnace + "m_CurrentEnergy: label \"2150/2160\"", output);
        Assert.Contains("UIRoot/ComposeEquipment_Dlg/m_EquipmentName: label \"Steel Sword\"", output);
        Assert.Contains("On_EquipComposeResult:101002", output);
        // Half an hour to make, less the second or so since it began.
        Assert.Matches(Making + "m_SpeedupObj/m_LeftTime: label \"Smeltingfurnace compose time 0 (29 5.|30 0)\"", output);
        Assert.Contains("UIRoot/TopUI_Dlg/m_Gold: label \"170\"", output);
        Assert.Contains(Making + "m_ReceiveBtn: button", output);
        Assert.Contains("On_NotifyItemUpdate 101002 BagID:4", output);
        Assert.DoesNotContain(Making, output.Substring(output.LastIndexOf("UIRoot/TopUI_Dlg/m_Gold")));
        // One tab at a time; the count of made pieces goes with the last one collected.
        Assert.Contains(Furnace + "m_Tabs/0: checkbox off", output);
        Assert.DoesNotContain("m_GuildFurnaceNum", output.Substring(output.LastIndexOf("UIRoot/TopUI_Dlg/m_Gold")));
        // The making row's effect plays and goes while the sword is being made.
        Assert.DoesNotContain("Exception", output.Substring(output.IndexOf("Bring In: SmeltingFurnace_Panel")));
        // The guild's ore, crude oil and slag stand in the item table.
        Assert.DoesNotContain("item ID not in the item table", output);
    }

    [Fact]
    public void ASwordIsNotMadeOnceTheCrystalsRunOut()
    {
        // Each Steel Sword takes 5 Debris and 2 Crystals: the ten Debris and five Crystals make two.
        string output = FounderAtTheFurnace("Forger", "click " + Furnace + "m_FurnanceUpgradeBtn\n" + MakeASword + MakeASword + MakeASword + "show");
        Assert.Contains("UIRoot/ComposeEquipment_Dlg/m_MaterialList/1/m_Label: label \"E4 my bag num 2\"", output);
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Compose material not exist or not enough\"", output);
        Assert.Contains(Furnace + "m_RedObj/m_GuildFurnaceNum: label \"2\"", output);
    }
}
