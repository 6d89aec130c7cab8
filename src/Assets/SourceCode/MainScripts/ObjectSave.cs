/*
 * Score record that SaveAndLoadData reads and writes as JSON; JsonUtility needs the Serializable
 * attribute and public fields.
 */
using System;

[Serializable]
public class ObjectSave
{
    public int MaxScore;
    public int LastScore;

}
