/*
 * Immediate-mode debug screen for the ReplayKit Binding. While recording is available, OnGUI draws
 * a start/stop toggle. It also draws labels for the availability notification, the binding's last
 * error and the last caught exception, plus preview and discard buttons once a recording exists.
 * Update spins an optional object at 60 degrees per second on each axis.
 */
using GameLibrary.Platform.iOS.ReplayKit;
using UnityEngine;

public class ReplayDemo : MonoBehaviour
{
    public Transform RotatingGO;
    private bool m_AvailableNotified;
    private string m_lastError = string.Empty;

    public void OnChangeAvailabilityEventHandler(bool newState)
    {
        // The new state is ignored: the flag only records that some notification arrived, and it
        // stays true afterwards.
        m_AvailableNotified = true;
    }

    void OnGUI()
    {
        if (Binding.IsAvailable)
        {
            bool isRecording = Binding.IsRecording;
            string buttonCaption = isRecording ? "Stop Recording" : "Start Recording";
            if(GUI.Button(new Rect(10, 10, 500, 200), buttonCaption))
            {
                try
                {
                    // The flipped local only decides which call to make; the caption is read fresh
                    // from Binding.IsRecording on the next OnGUI pass.
                    isRecording = !isRecording;
                    if (isRecording)
                    {
                        Binding.StartRecording(false);
                    }
                    else
                    {
                        Binding.StopRecording();
                    }
                }
                catch (System.Exception e)
                {
                    m_lastError = e.ToString();
                }
            }
        }
        else
        {
            GUI.Label(new Rect(10, 10, 500, 200), "Not Available");
        }

        GUI.Label(new Rect(300, 10, 520, 50), "Notified: " + (m_AvailableNotified ? "Yes" : "No"));
        GUI.Label(new Rect(10, 220, 500, 50), "Last error: " + Binding.LastError);
        GUI.Label(new Rect(10, 280, 500, 50), "Last exception: " + m_lastError);

        if (Binding.HaveRecordingAvailable)
        {
            if (GUI.Button(new Rect(10, 350, 500, 200), "Preview"))
            {
                Binding.Preview();
            }

            if (GUI.Button(new Rect(10, 560, 500, 200), "Discard"))
            {
                Binding.Discard();
            }
        }
    }

    void Update()
    {
        if (RotatingGO != null)
        {
            float degrees = Time.deltaTime * 60f;
            RotatingGO.Rotate(degrees, degrees, degrees);
        }
    }
}
