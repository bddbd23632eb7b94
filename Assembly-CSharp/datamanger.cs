/*
 * Joins the _data array into one comma-separated string, saves it under the "Data" PlayerPrefs key
 * on Start and prints the stored value back. Load reads that key, splits it on commas and parses
 * each piece into an int array.
 */
using UnityEngine;

[System.Serializable]
public class datamanger : MonoBehaviour
{
    public UnityScript.Lang.Array _data = new UnityScript.Lang.Array(0, 1, 2, 3, 4);

    public virtual void Start()
    {
        var dataString = string.Empty;
        {
            var i = 0;
            while (i < _data.length)
            {
                dataString = dataString + _data[i];
                // Adds a separator only between items, so 0,1,2,3,4 becomes "0,1,2,3,4" with no
                // trailing comma.
                if (i < _data.length - 1)
                {
                    dataString = dataString + ",";
                }
                {
                    ++i;
                }
            }
        }

        PlayerPrefs.SetString("Data", dataString);
        print(PlayerPrefs.GetString("Data"));
    }

    public virtual void Load()
    {
        string[] restoreData = PlayerPrefs.GetString("Data").Split(char.Parse(","));

        int[] data = new int[restoreData.Length];

        {
            var index = 0;
            while (index < restoreData.Length)
            {
                data[index] = System.Convert.ToInt32(restoreData[index]);
                {
                    ++index;
                }
            }
        }
    }
}
