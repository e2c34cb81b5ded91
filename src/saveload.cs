/*
 * Keeps the reached level number in a small file under Application.persistentDataPath, through the
 * shared levelScript.level.levelno value. getnum sets that value, Save writes it as one Int32, and
 * Load reads it back into the value and returns it. Awake publishes the instance in saveloads, so
 * other scripts need a saveload in the scene first.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
class collector
{
   
    public int levelname;

}
public class saveload : MonoBehaviour
{
    public static saveload saveloads;
    private void Awake()
    {
        saveloads = this;
    }
    public void getnum(int num)
    {
        levelScript.level.levelno = num;
    }
    public void Save()
    {
        FileStream file = File.Create(Application.persistentDataPath + "/savefile.octo");
        collector datasaved = new collector();

        datasaved.levelname = levelScript.level.levelno;
        BinaryWriter bw = new BinaryWriter(file);
        bw.Write(datasaved.levelname);
        bw.Close();
    }
    public int Load()
    {
        if (File.Exists(Application.persistentDataPath + "/savefile.octo"))
        {
            FileStream file = File.Open(Application.persistentDataPath + "/savefile.octo", FileMode.Open);
            collector datasaved = new collector();
            datasaved.levelname = levelScript.level.levelno;
            // If the file is any length other than four bytes, the read is skipped and the value
            // copied on the line above is kept.
            if (file.Length == sizeof(int))
            {
                BinaryReader br = new BinaryReader(file);
                datasaved.levelname = br.ReadInt32();
            }
            file.Close();

            levelScript.level.levelno = datasaved.levelname;
        }

        return levelScript.level.levelno;
    }
}
