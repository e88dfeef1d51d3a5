using UnityEngine;
using UnityEngine.UI;

public class Subtitles : MonoBehaviour
{
    public TextAsset SubtitleFile;
    public string[] SplitSection;
    public float[] SplitSectionTimes;
    public int CurrentSection;
    public Text SubtitleDisplay;
    public Text OverallDisplay;
    public Text LineTimeDisplay;
    public int CurrentLine;
    public string Test;
    public float Timer;
    public int OverallTime;
    public int LineTime;
    public GameObject SubtitleObj;
    
    void Start()
    {
        // Each line is a four-character count, one separator, then the text from index 5.
        // SplitSectionTimes must already have a slot per line; a final newline ends the last line.
        SplitSection = SubtitleFile.text.TrimEnd('\n').Split('\n');
        for (int i = 0; i < SplitSection.Length; i++)
        {
            SplitSectionTimes[i] = float.Parse(SplitSection[i].Substring(0, 4));
            // Dividing by 60 turns the count into seconds, so "0120" lasts 2 s.
            SplitSectionTimes[i] = SplitSectionTimes[i] / 60;
        }

        Timer = SplitSectionTimes[CurrentLine];
    }

    // Update is called once per frame
    void Update()
    {
        
        if(CurrentLine >= SplitSection.Length)
        {
            this.gameObject.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        
        // On the fixed step, deltaTime is the fixed interval. OverallTime and LineTime count
        // steps, not seconds.
        SubtitleDisplay.text = SplitSection[CurrentLine].Substring(5);
        OverallTime++;
        LineTime++;
        Timer -= Time.deltaTime;
        if (Timer <= 0)
        {
            NextLine();
        }
    }

    private void NextLine()
    {
        CurrentLine++;
        // After the last line the object disables itself and returns, so the out-of-range index is
        // never read.
        if (CurrentLine >= SplitSection.Length)
        {
            this.gameObject.SetActive(false);
            return;
        }
        Timer = SplitSectionTimes[CurrentLine];
        LineTime = 0;
    }
}
