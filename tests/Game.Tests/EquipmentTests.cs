/*
 * Tests for wearing, levelling, strengthening, selling and taking off equipment, run by typing UI
 * commands into the game and checking what it prints. All tests share one server, whose new
 * characters get the fixture's start items. Because of this, each test makes its own character
 * with its own nickname, and nicknames must be unique on the server. Play without a prefs file
 * gives every run a fresh PlayerPrefs file, so no test picks up another's login. The shared
 * command strings must run in order: open the first card, put on the sword, then open the sword's
 * info.
 */
using System;
using Xunit;

/// <summary>A server whose new characters start with 4000 coins, evolution stones, an Iron Sword, a Leather Cap and sword shards.</summary>
public sealed class EquipmentServer : IDisposable
{
    /// <summary>
    /// Started when the fixture is built and killed in Dispose, so one server process serves every
    /// test in the class.
    /// </summary>
    public readonly ServerProcess Server = new ServerProcess("99999:4000,50001:5,101001:1,102001:1,101999:6");

    public void Dispose()
    {
        Server.Dispose();
    }
}

/// <summary>Wearing, levelling, strengthening and selling equipment.</summary>
public class EquipmentTests : IClassFixture<EquipmentServer>
{
    /// <summary>
    /// Opens the cards screen and picks the first card of the first team. Later slot commands act
    /// on this card.
    /// </summary>
    private const string Swordsman = "click UIRoot/TopUI_Dlg/m_CardBtn\nclick UIRoot/CardAllTeam_Panel/m_TeamList/0/m_CardList/0\n";
    private const string Slots = "UIRoot/CardInfoHome_Panel/m_CadEquipmentItem/";
    // The last slot is the weapon's.
    private const string PutOnSword = "click " + Slots + "m_SlotBtns/4\n" +
        "click UIRoot/EquipmentBagSelect_Dlg/m_EquipmentSelect/m_Grid/EquipmentItem000\nclick UIRoot/EquipmentBagSelect_Dlg/m_RighttBtn\nwait 60\n";
    /// <summary>
    /// The same slot button as in PutOnSword. Once the sword is worn, the tests expect this click
    /// to open EquipmentInfo_Dlg.
    /// </summary>
    private const string SwordInfo = "click " + Slots + "m_SlotBtns/4\n";

    private readonly ServerProcess m_Server;

    public EquipmentTests(EquipmentServer server)
    {
        m_Server = server.Server;
    }

    [Fact]
    public void AWornSwordIsLevelledWhileTheCoinsLast()
    {
        // Each show prints the UI at that moment, so the single upgrade and the auto upgrade can
        // be checked one after the other.
        string output = m_Server.Play(GameRun.ToHome("Edgar") + Swordsman + PutOnSword + SwordInfo +
            "click UIRoot/EquipmentInfo_Dlg/m_UpgradeBtn\nwait 100\nshow\nclick UIRoot/EquipmentInfo_Dlg/m_AutoUpgradeBtn\nwait 100\nshow");
        Assert.Contains("On_PutOnEquipResult: eSuccess", output);
        Assert.Contains("UIRoot/EquipmentInfo_Dlg/m_EquipmentName: label \"Iron Sword\"", output);
        // After the single upgrade the sword is at level 2, so the next level costs 200 by the
        // 100-per-level rule.
        Assert.Contains("UIRoot/EquipmentInfo_Dlg/m_EquipmentCost: label \"Cost: 200 coins\"", output);
        // 4500 coins after the first battle: levels 1 to 9 cost 100 to 900, none are left for level 10's 1000.
        Assert.Contains("UIRoot/EquipmentInfo_Dlg/m_EquipmentHolder/m_Item/m_LevelLab: label \"10\"", output);
        Assert.Contains("UIRoot/TopUI_Dlg/m_Coin: label \"0\"", output);
    }

    [Fact]
    public void AnIronSwordIsStrengthenedIntoASteelSword()
    {
        string output = m_Server.Play(GameRun.ToHome("Elena") + Swordsman + PutOnSword + SwordInfo +
            "click UIRoot/EquipmentInfo_Dlg/m_StrengthenBtn\nclick UIRoot/StrengthenEquipment_Panel/m_StrengthenBtn\nwait 200\nshow");
        Assert.Contains("On_EvolveEquipResult: eSuccess", output);
        Assert.Contains("UIRoot/StrengthEquipmentResult_Dlg/m_EquipmentName: label \"Steel Sword\"", output);
        // 3500 is 1000 below the 4500 held after the first battle.
        Assert.Contains("UIRoot/TopUI_Dlg/m_Coin: label \"3500\"", output);
    }

    [Fact]
    public void TheEvolveListShowsOnlyTheChosenCardsEquipment()
    {
        const string Dialog = "UIRoot/SelectBagEvolve_Dlg/";
        // Card 000 is chosen and shown first, then card 001, so the output holds one dialog state
        // per card.
        string output = m_Server.Play(GameRun.ToHome("Ethan") + Swordsman + PutOnSword + "click UIRoot/TopUI_Dlg/m_PveBtn\n" +
            "click UIRoot/PVEHome_Panel/Maps/m_Grid/989899/m_EnterBtn\nwait 60\nclick UIRoot/PveLevel_Panel/RewardShortcuts/m_EvolveBtn\n" +
            "click " + Dialog + "m_Grid/CardItem000\nshow\nclick " + Dialog + "m_Grid/CardItem001\nshow");
        Assert.Contains(Dialog + "m_Grid/CardItem001/m_CardHolder/m_Holder/Card(Clone)/m_NameLab: label \"[FFFFFF]Archer[-]\"", output);
        // Searched in the whole output, so this matches the first card's state.
        Assert.Contains(Dialog + "m_EquipmentLis/4/m_Item/m_LevelLab: label \"1\"", output);
        // The Archer wears nothing: the Swordsman's sword and its evolve button go.
        string archer = output.Substring(output.LastIndexOf(Dialog + "m_MainCardHolder"));
        Assert.Contains(Dialog + "m_EquipmentBtnList/4: button disabled", archer);
        Assert.DoesNotContain(Dialog + "m_EquipmentLis/4/m_Item", archer);
    }

    [Fact]
    public void EquipmentIsSoldForCoins()
    {
        string output = m_Server.Play(GameRun.ToHome("Emil") + "click UIRoot/TopUI_Dlg/m_CardBtn\nclick UIRoot/CardAllTeam_Panel/m_EquipmentsBtn\n" +
            "click UIRoot/EquipmentBag_Panel/m_RightBtn\nclick UIRoot/EquipmentBag_Panel/m_EquipmentBag_Integrity/m_EquipmentSelect/m_Grid/EquipmentItem000\n" +
            "click UIRoot/EquipmentBag_Panel/m_RightBtn\nshow\nclick UIRoot/Popup_Dlg/m_OkBtn\nwait 30\nshow");
        // The Iron Sword sells for its 100 coins.
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Sell the selected equipment for 100 coins?\"", output);
        Assert.Contains("On_SaleItemSucceed", output);
        // 4500 after the first battle plus the 100 from the sale.
        Assert.Contains("UIRoot/TopUI_Dlg/m_Coin: label \"4600\"", output);
        Assert.Contains("UIRoot/EquipmentBag_Panel/m_bagNum: label \"2/51\"", output);
    }

    [Fact]
    public void EquipmentIsPutOnAutomaticallyAndTakenOff()
    {
        // Auto equip fills the slots, then the take-off asks to confirm in Popup_Dlg before the
        // request goes out.
        string output = m_Server.Play(GameRun.ToHome("Ella") + Swordsman + "click " + Slots + "m_AutoEquipBtn\nwait 60\nshow\n" +
            "click " + Slots + "m_UninstallBtn\nshow\nclick UIRoot/Popup_Dlg/m_OkBtn\nwait 60\nshow");
        Assert.Contains("On_RequestAutoEquipResult: eSuccess", output);
        // The cap's part first, the sword's last.
        Assert.Contains(Slots + "m_Holders/0/m_Item/m_LevelLab: label \"1\"", output);
        Assert.Contains(Slots + "m_Holders/4/m_Item/m_LevelLab: label \"1\"", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Take off this equipment?\"", output);
        Assert.Contains("On_UninstallEquipResult: eSuccess", output);
        // Only the text after the take-off result is checked, so an earlier enabled button cannot
        // satisfy or spoil the check.
        Assert.Contains(Slots + "m_UninstallBtn: button disabled", output.Substring(output.LastIndexOf("On_UninstallEquipResult")));
    }
}
