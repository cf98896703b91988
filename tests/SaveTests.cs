/*
 * Checks the save round trip in the per-test save folder. SaveGames writes the level, money and
 * music statics, and LoadGame reads them back as a SaveData. With no file, LoadGame returns values
 * matching the statics and creates the file.
 */
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class SaveTests : SceneTest
{
    string SaveFile => Path.Combine(saveDir, "game_SaveData", "inventory.json");

    [Fact]
    public void SaveWritesEncryptedProgressThatLoadReadsBack()
    {
        GameManger.nowlevel = "4";
        金币数.num = 37;
        Timecontorl.nowmusic = 0;
        SaveGame.SaveGames();

        string onDisk = Encoding.UTF8.GetString(File.ReadAllBytes(SaveFile));
        // The raw bytes must not contain the field name as plain text.
        Assert.DoesNotContain("money", onDisk);
        SaveData save = SaveGame.LoadGame();
        Assert.Equal((4, 37, 0), (save.level, save.money, save.music));
    }

    [Fact]
    public void MissingFileGivesTheDefaultSaveAndWritesOne()
    {
        GameManger.nowlevel = "1";
        金币数.num = 0;
        Timecontorl.nowmusic = 1;

        SaveData save = SaveGame.LoadGame();

        Assert.Equal((1, 0, 1), (save.level, save.money, save.music));
        Assert.True(File.Exists(SaveFile));
    }
}
