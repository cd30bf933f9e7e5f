/*
 * Loads the player's data from playerData.xml in the persistent data folder when the component
 * wakes, keeping defaults when no file exists, and rewrites the whole file from playerData on each
 * Save.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class PlayerDataController : MonoBehaviour
{
    public static PlayerDataController Instance;
    public PlayerData playerData;
    static readonly XmlSerializer serializer = new XmlSerializer(typeof(PlayerData));

    string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "playerData.xml"); }
    }

    void Awake()
    {
        Instance = this;
        // Defaults first, so playerData is set even with no file: unlockedLevels 1 and
        // isNotFirstTime false.
        playerData = new PlayerData();
        if (File.Exists(FilePath))
        {
            using (FileStream stream = File.OpenRead(FilePath))
            {
                playerData = (PlayerData)serializer.Deserialize(stream);
            }
        }
    }

    public void Save()
    {
        using (FileStream stream = File.Create(FilePath))
        {
            serializer.Serialize(stream, playerData);
        }
    }
}
