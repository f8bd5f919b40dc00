/*
 * Each case loads a scene and runs the semicolon-separated commands through Player.Run, with a
 * final show added. It then checks that every "|"-separated fragment appears somewhere in the
 * captured console output. The check is by substring only, so the order of the fragments is not
 * tested.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    // The scene loaded, the commands typed, and parts of what they print.
    [Theory]
    [InlineData("MainMenu", "click MoreCash;load Splash;wait 4.9;show;wait 0.5", "Scene Splash, timeScale 1, sleepTimeout -1, prefs {}|Scene MainMenu")]
    [InlineData("MainMenu", "show;click MoreCash;set Music.isOn False;set Sound.isOn False;load MainMenu", "{[Music, 1] [Sound, 1] [Volume, 1]}|text=20|Sound: Toggle isOn=False|Music: Toggle isOn=False")]
    [InlineData("MainMenu", "set Sound.isOn False", "[Sound, 0]|volume=0|AudioListener enabled=True")]
    [InlineData("MainMenu", "set Music.isOn False", "[Music, 0]|volume=0|AudioListener enabled=True")]
    [InlineData("MainMenu", "set Sensitivity.value 0.7", "[Sensitivity, 0.7]")]
    [InlineData("MainMenu", "click play;wait 0.1;show;wait 0.4", "Ad: interstitial|Loading: Slider value=0.25|Scene GunSelection")]
    [InlineData("MainMenu", "click MoreCash;click MoreCash", "text=40|[Cash, 40]|Ad: rewarded")]
    [InlineData("MainMenu", "click moreGames;click PrivacyPolicy;click rateUs", "URL: https://play.google.com|URL: https://docs.google.com|Rating")]
    [InlineData("Level", "wait 3;show;wait 53;show;wait 10", "ActivityFailed (inactive)|text=1:2 color=Color { r = 1, g = 1|text=0:9 color=Color { r = 1, g = 0|text=0:0|ActivityFailed: Panel")]
    [InlineData("Level", "wait 66;click StopControls;click StopTime;show;load MainMenu", "Controls (inactive)|timeScale 0.0001,|MainMenu, timeScale 1,")]
    [InlineData("MainMenu", "set SaveManager.Cash 30;set SaveManager.Cash 30;set SaveManager.Activity 1;load Level", "[Cash, 60]|text=0:12")]
    [InlineData("Level", "wait 0.1", "LightMapIndexNumber=2 LightMapOffset=Vector4 { x = 0.5, y = 0.5, z = 0.25, w = 0 }")]
    [InlineData("MainMenu", "jump;click fly;set Nobody.isOn False;click MoreCash", "Cannot run 'jump'|nothing has fly|nothing has Nobody.isOn|text=20")]
    public void Shows(string scene, string commands, string shown)
    {
        // PlayerPrefs and Time are static and outlive a case, so they are reset here;
        // GameObject.All and coroutines are emptied by the scene switch of the opening load.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        var output = new StringWriter();
        // Everything written to the console, including the stubs' ad, URL and analytics lines,
        // goes into this writer.
        Console.SetOut(output);
        // The scene is loaded through Run like any command, so a mistyped scene name gives an
        // empty scene rather than an exception.
        foreach (var line in $"load {scene};{commands};show".Split(';')) Player.Run(line);
        foreach (var part in shown.Split('|')) Assert.Contains(part, output.ToString());
    }
}
