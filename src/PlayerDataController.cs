using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class PlayerDataController : MonoBehaviour
{
    public static PlayerDataController Instance;
    public PlayerData playerData;

    string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "playerData.xml"); }
    }

    void Awake()
    {
        Instance = this;
        playerData = new PlayerData();
        if (File.Exists(FilePath))
        {
            using (FileStream stream = File.OpenRead(FilePath))
            {
                playerData = (PlayerData)new XmlSerializer(typeof(PlayerData)).Deserialize(stream);
            }
        }
    }

    public void Save()
    {
        using (FileStream stream = File.Create(FilePath))
        {
            new XmlSerializer(typeof(PlayerData)).Serialize(stream, playerData);
        }
    }
}
