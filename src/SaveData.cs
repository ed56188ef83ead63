/*
 * Lazily created single instance that reads and writes the music setting as an integer in
 * PlayerPrefs.
 */
using UnityEngine;

public class SaveData
{

    private static SaveData instance;

    string savaMusicKey = "MUSIC_KEY_TEST_1";

    public static SaveData GetIns()
    {
        if (instance == null)
        {
            instance = new SaveData();
        }
        return instance;
    }

    public int isOpenMusic() {
        // Returns 0 when nothing was saved, which TitleControl treats as music on.
        return PlayerPrefs.GetInt(savaMusicKey,0);
    }

    public void setMusicTag(int tag) {
        PlayerPrefs.SetInt(savaMusicKey, tag);
    }
}
