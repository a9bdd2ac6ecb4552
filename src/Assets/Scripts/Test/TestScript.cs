/*
 * On start, logs a sample string split after its last digit.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {


    void Start()
    {
        string content = "S100Test";
        // The greedy first group ends at the last digit, giving "S100" and "Test".
        string pattern = @"(.*\d+)(.*)";
        System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(content, pattern);
        Debug.Log(match.Groups[1].Value);
        Debug.Log(match.Groups[2].Value);
     }

    void Update()
    {
     
     }
}
