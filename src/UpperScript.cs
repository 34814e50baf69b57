/*
 * Shows a buy menu from MainSc's static counts and upgrade levels. buyMenUpdate runs on Start and
 * resets the three buttons. It then swaps in an alternate texture for each button whose
 * level-dependent thresholds exceed what MainSc holds, prints grenint and picks one level image
 * per upgrade track. Update is empty, so nothing changes until buyMenUpdate runs again.
 */
using System.Runtime.InteropServices.ComTypes;
using UnityEngine;
using UnityEngine.UI;

public class UpperScript : MonoBehaviour
{
    public GUIText gren;
    public GUITexture up1;
    public Texture u1v0;
    public Texture u1v1;
    public Texture u1v2;
    public Texture u1v3;
    public GUITexture up2;
    public Texture u2v0;
    public Texture u2v1;
    public Texture u2v2;
    public Texture u2v3;

    public Texture btext1;
    public Texture btext1_2;
    public Texture btext2;
    public Texture btext2_2;
    public GUITexture but1;
    public GUITexture but2;
    public GUITexture but3;

    // Use this for initialization
    void Start()
    {
        buyMenUpdate();
    }

    /// <summary>
    /// Runs from Start and again when HeroMove opens the buy menu at death, so the screen reflects
    /// the resources and levels of that moment.
    /// </summary>
    private void buyMenUpdate()
    {
        // Resetting first lets a button that was swapped earlier recover once the amounts suffice,
        // since the checks below only ever swap.
        but1.texture = btext1;
        but2.texture = btext1;
        but3.texture = btext2;

        // E.g. at _upkirka 1 with zlatoint 25 and ironint 40, 40 < 50 swaps but1. Level 3 has no
        // check.
        if(MainSc._upkirka == 0)
            if (MainSc.zlatoint < 10 || MainSc.ironint < 15)
                but1.texture = btext1_2;
        if (MainSc._upkirka == 1)
            if (MainSc.zlatoint < 20 || MainSc.ironint < 50)
                but1.texture = btext1_2;
        if (MainSc._upkirka == 2)
            if (MainSc.zlatoint < 30 || MainSc.crystint < 10)
                but1.texture = btext1_2;

        // Same pattern for but2 against the _upkis level, with larger amounts.
        if (MainSc._upkis == 0)
            if (MainSc.zlatoint < 25 || MainSc.ironint < 25)
                but2.texture = btext1_2;
        if (MainSc._upkis == 1)
            if (MainSc.zlatoint < 40 || MainSc.ironint < 30)
                but2.texture = btext1_2;
        if (MainSc._upkis == 2)
            if (MainSc.zlatoint < 50 || MainSc.crystint < 20)
                but2.texture = btext1_2;

        // but3's thresholds don't depend on any level.
        if (MainSc.zlatoint < 10 || MainSc.ironint < 10)
            but3.texture = btext2_2;

        gren.text = MainSc.grenint.ToString();
        // Levels outside 0–3 keep the previous texture.
        if (MainSc._upkirka == 0)
            up1.texture = u1v0;
        else
        if (MainSc._upkirka == 1)
            up1.texture = u1v1;
        else
        if (MainSc._upkirka == 2)
            up1.texture = u1v2;
        else
        if (MainSc._upkirka == 3)
            up1.texture = u1v3;

        if (MainSc._upkis == 0)
            up2.texture = u2v0;
        else
        if (MainSc._upkis == 1)
            up2.texture = u2v1;
        else
        if (MainSc._upkis == 2)
            up2.texture = u2v2;
        else
        if (MainSc._upkis == 3)
            up2.texture = u2v3;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
