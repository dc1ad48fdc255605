/*
 * Buying attack animal 3 only sends "purchase animal_03" to the Unibiller stub, and the screen
 * stays unpaid. CompletePurchase then writes animal_03 = 2 and swaps the buy button for play.
 * Restore sends "restore".
 */
using UnityEngine;
using Xunit;

public class J06_Scene_Animals_Buy : World
{
    [Fact]
    public void Buy_stays_unpaid_until_the_store_completes_it_then_play_shows()
    {
        MainCamera();
        PlayerPrefs.SetInt("GAME_TYPE", 2);
        PlayerPrefs.SetInt("SELECT_ANIMALS_FOCUS", 1);
        PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ATTACK", 3);
        var screen = Scene_Animals_Screen.Build();
        Host.Step();
        Assert.True(screen.button_buy.activeSelf);
        Assert.False(screen.button_play.activeSelf);

        screen.Button_Buy();
        // The purchase request is checked only after a step has run.
        Host.Step();
        Assert.Equal(new[] { "purchase animal_03" }, Unibiller.Requests);
        Assert.Equal(0, PlayerPrefs.GetInt("animal_03"));
        Assert.True(screen.button_buy.activeSelf);

        // Completes the first purchasable item the way the store's success callback would.
        Unibiller.CompletePurchase(Unibiller.AllPurchasableItems[0]);
        Assert.Equal(2, PlayerPrefs.GetInt("animal_03"));
        Assert.False(screen.button_buy.activeSelf);
        Assert.True(screen.button_play.activeSelf);

        screen.Button_Restore();
        Assert.Equal("restore", Unibiller.Requests[1]);
    }
}
