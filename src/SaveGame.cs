/*
 * Keeps the player's level, coins and music setting in one encrypted file under the persistent
 * data path. SaveGames takes the current values from GameManger, 金币数 and Timecontorl. Savemoney
 * does the same but keeps the level that is already stored. Both turn a SaveData into JSON with
 * LitJson, encrypt it with Rijndael and write it as one length-prefixed string. LoadGame reads
 * that string back, decrypts and parses it, and writes a default file first when none exists.
 */
using LitJson;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;




//存档数据类
public class SaveData
{
    /// <summary>
    /// These are public properties so that JsonMapper can write and read them by name. music uses 1
    /// for sound on, matching Timecontorl.nowmusic.
    /// </summary>
    public int level { get; set; }
    public int money { get; set; }
    public int music { get; set; }
   
}








public class SaveGame
{
   
    public  static void SaveGames()
    {
       
        
        Debug.Log(Application.persistentDataPath);

        //第一步：数据如何心传出去
        SaveData saveData = new SaveData();//储存数据类赋值操作

        // nowlevel is held as a string. int.Parse throws FormatException if it is not a whole
        // number, and this happens before anything is written.
        saveData.level = int.Parse(GameManger.nowlevel);
        // The cast drops any fraction of the coin count, so 12.7 becomes 12.
        saveData.money = (int)金币数.num;
        saveData.music = Timecontorl.nowmusic;
        Debug.Log("开始执行储存方法"+saveData.level);

        //第二步：创建一个文件夹+文件，保存json文本
        if (!Directory.Exists(Application.persistentDataPath + "/game_SaveData"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/game_SaveData");
        }

        FileStream file = null;//创建一个空的文件流
        if (!File.Exists(Application.persistentDataPath + "/game_SaveData/inventory.json"))
        {
            file = File.Create(Application.persistentDataPath + "/game_SaveData/inventory.json");
        }
        else
        {
            // FileMode.Open writes over the old bytes from the start. The length prefix written
            // below tells ReadString where the current record ends.
            file = File.Open(Application.persistentDataPath + "/game_SaveData/inventory.json", FileMode.Open);
        }

        string data = JsonMapper.ToJson(saveData);
        string end = RijndaelEncrypt(data, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        //data如何写入文件
        BinaryWriter writer = new BinaryWriter(file);
        // BinaryWriter.Write(string) puts a length prefix in front of the UTF-8 bytes, and this is
        // the layout that ReadString in LoadGame expects.
        writer.Write(end);//将json数据加密写入到文件
        writer.Flush();

        Debug.Log("保存时值是"+data);

        file.Close();//关闭文件 

    }


    public static void Savemoney()
    {
        // The file is read first so the stored level carries over unchanged. When no file exists,
        // LoadGame writes one and returns level 1.
        SaveData savedata = LoadGame();

        Debug.Log(Application.persistentDataPath);

        //第一步：数据如何心传出去
        SaveData saveData = new SaveData();//储存数据类赋值操作

        saveData.level = savedata.level;
        saveData.money = (int)金币数.num;
        saveData.music = Timecontorl.nowmusic;
        Debug.Log("开始执行储存方法" + saveData.level);

        //第二步：创建一个文件夹+文件，保存json文本
        if (!Directory.Exists(Application.persistentDataPath + "/game_SaveData"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/game_SaveData");
        }

        FileStream file = null;//创建一个空的文件流
        if (!File.Exists(Application.persistentDataPath + "/game_SaveData/inventory.json"))
        {
            file = File.Create(Application.persistentDataPath + "/game_SaveData/inventory.json");
        }
        else
        {
            file = File.Open(Application.persistentDataPath + "/game_SaveData/inventory.json", FileMode.Open);
        }

        string data = JsonMapper.ToJson(saveData);
        string end = RijndaelEncrypt(data, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        //data如何写入文件
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(end);//将json数据加密写入到文件
        writer.Flush();

        Debug.Log("保存时值是" + data);

        file.Close();//关闭文件 

    }


    public static SaveData LoadGame()
    {
        FileStream file = null;//创建一个空的文件流
        if (File.Exists(Application.persistentDataPath + "/game_SaveData/inventory.json"))
        {
            file = File.Open(Application.persistentDataPath + "/game_SaveData/inventory.json", FileMode.Open);//打开文件
            try
            {
                //data如何读取文件
                BinaryReader reader = new BinaryReader(file);
                string data1 = reader.ReadString();//读取加密后的json数据

                // This must use the same key string as the encrypt calls. Otherwise decryption
                // throws or produces text that JsonMapper cannot parse.
                string end = RijndaelDecrypt(data1, "REPLACE_WITH_32_CHAR_SECRET_KEY!");

                // A file that fails to decrypt or parse throws here; the stream is still closed.
                SaveData saveData = JsonMapper.ToObject<SaveData>(end);

                return saveData;
            }
            finally
            {
                file.Close();//关闭文件
            }

        }
        else if (!File.Exists(Application.persistentDataPath + "/game_SaveData/inventory.json"))
        {
            //之前新建一个存档文件，传给我
            SaveGames();
            // With no file, a default save is written from the live game state; the caller gets
            // level 1 and 0 coins with the music that was written.
            return new SaveData() { level = 1, money = 0, music = Timecontorl.nowmusic };
        }
        else
        {
            return null;//什么都不返回，被当做空值
        }
    }

    /// <summary>  
    /// *Rijndael加密算法  
    /// pString：被加密的明文
    /// pKey：密钥,且必须为32位  
    /// </summary>  
    /// <returns>密文</returns>  
    static string RijndaelEncrypt(string pString, string pKey)
    {
        //密钥                        
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes(pKey);
        //待加密明文数组  
        byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(pString);

        // RijndaelManaged keeps its default 128-bit block. The key must be 16, 24 or 32 bytes, so
        // if pKey's UTF-8 form has any other length, the Key assignment throws.
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        // PKCS7 always adds 1 to 16 bytes of padding, so 30 bytes of JSON become 32 and exactly 32
        // bytes become 48.
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        // Base64 turns the cipher bytes into a string that BinaryWriter can store; 48 bytes become
        // 64 characters.
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    static string RijndaelDecrypt(string pString, string pKey)
    {
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes(pKey);
        //解密  
        byte[] toEncryptArray = Convert.FromBase64String(pString);
        RijndaelManaged s = new RijndaelManaged();
        s.Key = keyArray;
        s.Mode = CipherMode.ECB;
        // Mode and padding must match RijndaelEncrypt so the padding bytes are stripped correctly.
        s.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = s.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        return UTF8Encoding.UTF8.GetString(resultArray);
    }


}
