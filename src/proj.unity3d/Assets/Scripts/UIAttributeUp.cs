/*
 * Shows floating "+stat" lines one after another on a single shared panel. The AdditionData
 * overload turns each positive stat into a text line, as a number or a percentage, and appends a
 * closing line only if any stat was listed. Play(list) creates the panel on first use, with one
 * label per line, and reuses it afterwards. Play_ resets every label and schedules Step 0.4 s
 * apart; Step reveals the next label and starts its position and alpha tweens. OnAniFinished hides
 * a label, and when it is the last label in _labels, it destroys the panel and clears _instance,
 * so the next call builds a fresh panel.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAttributeUp : MonoBehaviour
{
    public SPLoopAni _loopAni;
    public GameObject _label;
    private int _index;
    private List<GameObject> _labels = new List<GameObject>();
    /// <summary>
    /// Static, so all callers share one panel while it exists.
    /// </summary>
    private static UIAttributeUp _instance = null;

    public static void Play(PlayerInfo.AdditionData d, bool isPercent = false)
    {
        List<string> list = new List<string>();
        string str = string.Empty;
        bool played = false;
        if (d._force > 0)
        {
            if (!isPercent)
            {
                str = Language.Get("武力+{0}", new string[] { FormatString(d._force) });
            }
            else
            {
                str = Language.Get("武力+{0}", new string[] { d._force + "%" });
            }
            list.Add(str);
            played = true;
        }

        if (d._intellect > 0)
        {
            if (!isPercent)
            {
                str = Language.Get("智力+{0}", new string[] { FormatString(d._intellect) });
            }
            else
            {
                str = Language.Get("智力+{0}", new string[] { d._intellect + "%" });
            }
            list.Add(str);
            played = true;
        }
        if (d._troops > 0)
        {
            if (!isPercent)
            {
                str = Language.Get("兵力+{0}", new string[] { FormatString(d._troops) });
            }
            else
            {
                str = Language.Get("兵力+{0}", new string[] { d._troops + "%" });
            }

            list.Add(str);
            played = true;
        }

        // Without a positive stat nothing is shown, not even the closing line.
        if (played)
        {
            str = Language.Get("战力提升");
            list.Add(str);
            Play(list);
        }
    }

    private static string FormatString(float f)
    {
        int i = (int)f;
        // Any fractional part selects two decimals: 12 gives "12", 12.5 gives "12.50".
        if (f - i <= 0)
        {
            return string.Format("{0:F0}", f);
        }
        else
        {
            return string.Format("{0:F2}", f);
        }
    }

    public static void Play(List<String> list)
    {
        if (_instance == null)
        {
            GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UIAttributeUp", ".prefab", typeof(GameObject), false);
            GameObject temp = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UIAttributeUp panel = temp.GetComponent<UIAttributeUp>();
            _instance = panel;
            // The prefab's own label is the first one; the clones bring the total to list.Count
            // labels.
            _instance._labels.Add(_instance._label);
            // Label count is fixed when the panel is created, so later calls with more lines show
            // only that many.
            for (int i = 0; i < list.Count - 1; i++)
            {
                GameObject g = NGUITools.AddChild(_instance.gameObject, _instance._label);
                g.transform.localPosition = Vector3.zero;
                _instance._labels.Add(g);
            }
        }

        _instance.Play_(list);
    }

    private void Play_(List<String> list)
    {
        _index = 0;
        // Drops Step calls still pending from an earlier call, which would otherwise advance
        // _index past the restarted sequence.
        CancelInvoke();
        foreach (var item in _labels)
        {
            item.SetActive(false);
            item.transform.localPosition = Vector3.zero;

            TweenPosition pos = item.GetComponent<TweenPosition>();
            pos.ResetToBeginning();

            TweenAlpha alpha = item.GetComponent<TweenAlpha>();
            alpha.ResetToBeginning();
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (i >= _labels.Count)
            {
                break;
            }

            GameObject g = _labels[i];
            UILabel label = g.GetComponent<UILabel>();
            label.text = list[i];
            // Example: four lines run Step at 0, 0.4, 0.8 and 1.2 seconds, each revealing the next
            // label.
            Invoke("Step", i * 0.4f);
        }
    }

    private void Step()
    {
        // The loop animation restarts with every revealed line.
        _loopAni.Play(null);
        // Step calls run in scheduling order, so _index matches the label whose text was set at
        // that offset.
        GameObject g = _labels[_index];
        g.SetActive(true);
        TweenPosition pos = g.GetComponent<TweenPosition>();
        pos.Play(true);
        TweenAlpha alpha = g.GetComponent<TweenAlpha>();
        alpha.Play(true);
        _index++;
    }

    private void OnAniFinished(GameObject obj)
    {
        obj.SetActive(false);
        obj.transform.localPosition = Vector3.zero;
        if (_instance == null)
        {
            return;
        }

        // Only the last label's finish tears down the panel, so earlier labels finishing leave it
        // in place.
        GameObject last = _instance._labels[_instance._labels.Count - 1];
        if (last == obj)
        {
            PGResouceManage.Instance.DestroyRes(_instance.gameObject);
            _instance = null;
        }
    }
}
