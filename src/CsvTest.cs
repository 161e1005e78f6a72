using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs in the editor as well, so Update logs every editor update.
/// </summary>
[ExecuteInEditMode]
public class CsvTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Update");
    }
    /// <summary>
    /// Example line callback matching QuametraCsvReader.ReadLineDelegate.
    /// </summary>
    static void lerCsv(int line_index, List<string> line)
    {

        Debug.Log("Line:" + line_index + ", column(s): " + line.Count);

        for (int i = 0; i < line.Count; i++)
            Debug.Log("Cell:" + i + " content:" + line[i]);
    }
}
