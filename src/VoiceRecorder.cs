/*
 * Records microphone audio while Space is held, then plays it back after a delay as the mountain's
 * echo and shows a random reply line. Update starts and stops capture on key edges and sets the
 * prompt text, and DelayPlay runs the playback. The echoPlaying flag is shared between them so
 * that Update leaves the reply text alone while the echo runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VoiceRecorder : MonoBehaviour
{

    private AudioSource myAS;
    private AudioClip recording;
    [SerializeField]
    private float echoDelaySeconds = 2f;
    [SerializeField]
    private int recordingSeconds = 20;

    [SerializeField]
    private Text UIText;
    [SerializeField]
    private string[] mountainResponseText;



    /// <summary>
    /// Keeps the start and stop branches paired, so each Space press starts at most one capture.
    /// </summary>
    private bool isRecording;
    private bool echoPlaying;

    void Start()
    {
        myAS = GetComponent<AudioSource>();

        if(myAS == null) { print("no audio source detected"); }
        if (Microphone.devices.Length < 1)
        {
            Debug.LogError("no microphone detected!");

            return;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // A null device means the default microphone, with a looping clip of recordingSeconds at
        // 44100 Hz; 20 seconds gives 882000 samples.
        if (Input.GetKeyDown(KeyCode.Space) && isRecording == false)
        {
            isRecording = true;
            print("start recording");
            //Start recording into the AudioClip with a length of recordingSeconds
            recording = Microphone.Start(null, true, recordingSeconds, 44100);
        }
        if (Input.GetKeyUp(KeyCode.Space) && isRecording == true)
        {
            isRecording = false;
            Microphone.End(null);
            print("stop recording");
            // The coroutine holds its own reference, so a later press that reassigns recording
            // does not change this take.
            StartCoroutine(DelayPlay(recording));
        }

        if (isRecording == false)
        {
            if (echoPlaying == false)
            {
                UIText.text = "Hold 'Space' to talk to mountain";
            }
        }
        else{ //if recording is true
            UIText.text = "Listening..Release 'Space' to stop talking";
        }
    }
    IEnumerator waitForRecording()
    {
        //Captures audio from the first microphone available.Max recording length of recordingSeconds
        recording = Microphone.Start(null, false, recordingSeconds, 44100);
        // A non-looping capture stops by itself after recordingSeconds, so this waits one frame at
        // a time.
        while (Microphone.IsRecording(null)) //while the mic is still recording
        {
            yield return null;
        }

        print("recording complete");
        yield return new WaitForSeconds(1);
        myAS.PlayOneShot(recording);
        recording = null;
    }
    IEnumerator DelayPlay(AudioClip take)
    {
        echoPlaying = true;
        UIText.text = "";
        yield return new WaitForSeconds(echoDelaySeconds);
        myAS.PlayOneShot(take);
        // The upper bound of an int Random.Range is exclusive, so the index is valid when the
        // array has at least one entry.
        UIText.text = mountainResponseText[Random.Range(0, mountainResponseText.Length)];
        yield return new WaitForSeconds(2f);
        echoPlaying = false;
    }
}
