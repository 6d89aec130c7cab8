/*
 * Stores the ObjectSave record as JSON in GameDataFile.json under Application.persistentDataPath.
 * LoadData sets the path and reads the file if it exists, keeping zero scores otherwise. SaveData
 * writes the current record and relies on LoadData having set the path first.
 */
using System;
using System.IO;
using UnityEngine;

public class SaveAndLoadData
{
    [HideInInspector] public ObjectSave ObjectData = new ObjectSave();
    
    private string ObjectDataPath;
    public void LoadData()
    {

        CreateData();

        if (File.Exists(ObjectDataPath))
        {
            try
            {
                ObjectData = JsonUtility.FromJson<ObjectSave>(File.ReadAllText(ObjectDataPath));
            }
            catch (ArgumentException)
            {
                // If the file isn't valid JSON, it is deleted and the scores restart at zero.
                File.Delete(ObjectDataPath);
                ObjectData = new ObjectSave();
                CreateData();

            }
        }
        else return;
    }
    public void SaveData() {
        File.WriteAllText(ObjectDataPath, JsonUtility.ToJson(ObjectData));
    }
    private void CreateData() {
        ObjectDataPath = Path.Combine(Application.persistentDataPath, "GameDataFile.json");
    }
}
