/*
 * Tests the shops where crystals buy ships, drones and specials, together with the tab bar above
 * them. Shop builds the Achievement object with SteamManager, the tab manager that shows the
 * crystal count, and a shop of the given type. The shop's buttons, price texts and slot images
 * match the given prices one to one and are kept in fields for the assertions. Purchases and
 * selections are checked through PlayerPrefs keys, the Steam stat StatCristals, the sounds played
 * and the colors of buttons and slots.
 */
using System;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
    /// <summary>
    /// Three distinct colors, so each assertion on a button or slot shows which state it was given.
    /// </summary>
    static readonly Color Dear = new Color(1, 0, 0), Affordable = new Color(0, 1, 0), Owned = new Color(0, 0, 1);
    AudioSource click, on, off;
    Text crystals;
    Text[] buttons, prices;
    Image[] slots;
    GameObject[] tabs;

    /// <summary>Achievement, the tabs with the crystal count, and a shop with these prices.</summary>
    T Shop<T>(int myCristals, params int[] preco) where T : Component, new()
    {
        // The crystal count is saved before any component is added, so the components can read it
        // from their first frame.
        PlayerPrefs.SetInt("MYCRISTALS", myCristals);
        GameObject achievement = Obj("Achievement");
        achievement.AddComponent<SteamManager>();
        achievement.AddComponent<Achievement>();
        // Five tabs, Aba00 to Aba04. maxValorAba 4 is the index of the last one.
        tabs = Enumerable.Range(0, 5).Select(i => Obj("Aba0" + i)).ToArray();
        Add<ButtonSelectedManage>(Obj("Tabs"), "myCristalsTxt", crystals = Text("Cristals"), "maxValorAba", 4, "aba00", tabs[0],
            "aba01", tabs[1], "aba02", tabs[2], "aba03", tabs[3], "aba04", tabs[4], "click_button", Sound("Click"));
        // One button text, price text and slot image per price, in the same order.
        buttons = preco.Select(_ => Text("Button")).ToArray();
        prices = preco.Select(_ => Text("Price")).ToArray();
        slots = preco.Select(_ => Add<Image>(Obj("Slot"))).ToArray();
        T shop = Add<T>(Obj("Shop"), "colorTxt1", Dear, "colorTxt2", Affordable, "colorTxt3", Owned, "button_txt", buttons,
            "preco", preco, "preco_txt", prices, "slotItem", slots,
            "click_button", click = Sound("Select"), "click_button_on", on = Sound("Bought"), "click_button_off", off = Sound("Refused"));
        // One frame lets the shop write its texts and colors before the test reads them.
        Frames(1);
        return shop;
    }

    [Fact]
    public void ShipShopBuysWhenCrystalsSufficeRefusesOtherwiseAndSelectsOwnedShips()
    {
        // StatCristals starts at 5, so the 100 spent below shows as 105.
        PlayerPrefs.SetInt("StatCristals", 5);
        ShopManage shop = Shop<ShopManage>(100, 0, 100, 1);

        shop.SelectChar(1); // costs exactly the 100 held
        shop.SelectChar(2); // 1 > 0 left
        Frames(1);

        // One purchase and one refusal: the bought and refused sounds play, the plain select sound
        // does not.
        Assert.True(on.isPlaying && off.isPlaying && !click.isPlaying);
        Assert.Equal((1, 0, 1), (PlayerPrefs.GetInt("1"), PlayerPrefs.GetInt("2"), PlayerPrefs.GetInt("playerSelected")));
        Assert.Equal((0, "0"), (PlayerPrefs.GetInt("MYCRISTALS"), crystals.text));
        SteamUserStats.GetStat("StatCristals", out int spent);
        Assert.Equal((105, 105), (spent, PlayerPrefs.GetInt("StatCristals")));
        // Slots follow the selection: the selected ship 1 has the second color and the others the
        // third.
        Assert.Equal(new[] { Owned, Affordable, Owned }, slots.Select(s => s.color));

        shop.SelectChar(0); // ship 0 is owned from the start
        Assert.True(click.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("playerSelected"));
    }

    [Theory]
    [InlineData(0, "Buy", "Select")]
    [InlineData(1, "Comprar", "Selecionar")]
    public void ButtonsAreWrittenInTheSavedLanguageAndColouredByState(int language, string buy, string select)
    {
        PlayerPrefs.SetInt("LanguageAtual", language);
        // With 60 crystals, the prices 0, 60 and 61 give one owned ship, one that costs exactly
        // the count and one out of reach.
        Shop<ShopManage>(60, 0, 60, 61);

        Assert.Equal(new[] { select, buy, buy }, buttons.Select(b => b.text));
        Assert.Equal(new[] { Owned, Affordable, Dear }, buttons.Select(b => b.color));
        Assert.Equal(new[] { "0", "60", "61" }, prices.Select(p => p.text));
    }

    [Theory]
    [InlineData("A01", "aju01Selected")]
    [InlineData("A02", "aju02Selected")]
    [InlineData("Special", "SpecialAtual")]
    public void DroneAndSpecialShopsKeepItemsUnderTheirOwnKeys(string suffix, string selectedKey)
    {
        // Each case builds its shop with 50 crystals and prices 0 and 50, then keeps its select
        // method.
        Action<int> select = suffix switch
        {
            "A01" => Shop<ShopAju01Manage>(50, 0, 50).SelectAju01,
            "A02" => Shop<ShopAju02Manage>(50, 0, 50).SelectAju02,
            _ => Shop<ShopEspecialManage>(50, 0, 50).SelectSpecial,
        };
        select(1);
        Frames(1);

        // Each shop saves ownership under the item index plus its suffix, item 0 counts as owned,
        // and the selection goes to its own key.
        Assert.Equal((1, 1, 1, 0), (PlayerPrefs.GetInt("0" + suffix), PlayerPrefs.GetInt("1" + suffix),
            PlayerPrefs.GetInt(selectedKey), PlayerPrefs.GetInt("MYCRISTALS")));
        Assert.Equal(("Select", Owned, Affordable), (buttons[1].text, buttons[1].color, slots[1].color));
        SteamUserStats.GetStat("StatCristals", out int spent);
        // No StatCristals is preset here, so the stat holds just the price.
        Assert.Equal(50, spent);
        select(0);
        Assert.Equal(0, PlayerPrefs.GetInt(selectedKey));
    }

    [Fact]
    public void SpecialShipsAreLockedUntilOwnedAndSelectedAsShip100Up()
    {
        PlayerPrefs.SetInt("101", 1); // unlocked by UnlockeSpecialPlayer
        // With 30 crystals, ship 100 costs 30 and ship 101 costs nothing.
        ShopSpecialManage shop = Shop<ShopSpecialManage>(30, 30, 0);
        Assert.Equal(new[] { "Locked", "Select" }, buttons.Select(b => b.text));

        shop.SelectChar(100); // bought, but neither selected nor counted in StatCristals
        Assert.Equal((1, 0, 0), (PlayerPrefs.GetInt("100"), PlayerPrefs.GetInt("MYCRISTALS"), PlayerPrefs.GetInt("playerSelected")));
        // GetStat returns false, so no stat was stored.
        Assert.False(SteamUserStats.GetStat("StatCristals", out _));
        shop.SelectChar(101);
        Frames(1);

        Assert.Equal(101, PlayerPrefs.GetInt("playerSelected"));
        Assert.Equal(new[] { Owned, Affordable }, slots.Select(s => s.color));
    }

    [Fact]
    public void TabsMoveWithTheKeysWrapAtBothEndsAndFollowTheTabButtons()
    {
        Shop<ShopManage>(0, 0);
        int[] Shown() => Enumerable.Range(0, 5).Where(i => tabs[i].activeSelf).ToArray();

        EngineHost.Press(KeyCode.LeftArrow);
        Frames(2); // -1 in the first frame, wrapped to the last tab in the second
        Assert.Equal(new[] { 4 }, Shown());
        EngineHost.Release(KeyCode.LeftArrow);
        // D moves one tab right, from the last back to the first.
        EngineHost.Press(KeyCode.D);
        Frames(2);
        Assert.Equal(new[] { 0 }, Shown());

        // Through the static instance, a tab button jumps straight to tab 2 and plays the click.
        ButtonSelectedManage.instance.SelectAbaShop(2);
        Frames(1);
        Assert.Equal(new[] { 2 }, Shown());
        Assert.True(GameObject.Find("Click").GetComponent<AudioSource>().isPlaying);
    }
}
