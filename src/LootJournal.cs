/*
 * Shows short loot messages in a child Text, each lasting about baseTime. AddText adds a message
 * and refreshes at once. A repeating SlowUpdate ages the messages, rebuilds the text from those
 * still alive and hides the journal once none are left.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;

public class LootJournal : MonoBehaviour {

    List<LootMessage> _messages;
    public List<LootMessage> messages {
        get {
            if (_messages == null) {
                _messages = new List<LootMessage>();
            }
            return _messages;
        }
    }

    Text _text;
    public Text text { 
        get {
            if (_text == null) {
                _text = GetComponentInChildren<Text>();
            }
            return _text;
        }
    }
    
    public float baseTime = 5;
    public float slowUpdateRate = 1;
    void Start() {
        if (messages.Count > 0)
            messages.Clear();

        foreach (var message in messages) {
            message.time = baseTime;
        }
        InvokeRepeating("SlowUpdate", slowUpdateRate, slowUpdateRate);
    }
    /// <summary>
    /// Ageing and text refresh happen only while the journal is active in the hierarchy.
    /// </summary>
    void SlowUpdate() {
        if (gameObject.activeInHierarchy) {
            var sb = new StringBuilder();
            for (int i = 0; i < messages.Count; i++) {
                messages[i].time -= slowUpdateRate;
                if (messages[i].time > 0) {
                    sb.AppendLine(messages[i].text);
                }
                else {
                    messages.RemoveAt(i);
                    // Moving i back after RemoveAt stops the next message, which has shifted into
                    // slot i, from being skipped.
                    i--;
                }
            }
            // With baseTime 5 and rate 1, the refresh inside AddText leaves 4, so a message shows
            // through three more ticks and is dropped on the fourth.
            if (messages.Count > 0)
                text.text = sb.ToString();
            else
                Hide();
        }
    }

    public void Hide() {
        messages.Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The active state is set first, so when on is true the refresh inside AddText finds an active
    /// object and shows the new text.
    /// </summary>
    public void AddText(string str, bool on) {
        gameObject.SetActive(on);
        AddText(str);
    }

    public void AddText(string str)
     {
        messages.Add(new LootMessage(str, baseTime));
        SlowUpdate();
    }
}

/// <summary>
/// Holds one message's text and its remaining time.
/// </summary>
public class LootMessage {
    public LootMessage() {
    }

    public LootMessage(string txt, float tm) {
        text = txt;
        time = tm;
    }

    public string text;
    public float time;
}
