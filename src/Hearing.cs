/*
 * Runs an ear-training round. Start registers the button touch processor and shows the button set
 * that matches the chosen hearing type. Shuffle draws a root note and an interval note, plays them
 * and broadcasts Unlock to the buttons. Input grades the pressed button against the index distance
 * between the two notes. A hit or a miss starts a coroutine that waits the configured time and
 * then calls Shuffle again. Tapping the object replays the current pair.
 */
using UnityEngine;

public class Hearing : MonoBehaviour
{
    private const float MELODIC_TIME = 0.5f;
    public AudioClip[] noteAudios;
    private CompleteNote rootNote;
    private CompleteNote intervalNote;
    public Transform buttonsToneSemitone;
    public Transform buttonsEasy;
    public Transform buttonsMedium;
    public Transform buttonsHard;
    private Transform buttons;
    /// <summary>
    /// True only while a melodic pair is waiting to sound its second note; PlaySounds ignores
    /// replays until then.
    /// </summary>
    private bool isPlayingNotes;

    void Start()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));

        Options.CalculateRange();

        switch(Options.HearingType)
        {
            case HearingTypes.TonesSemitones:
                buttons = buttonsToneSemitone;
            break;
            case HearingTypes.Triads:
                buttons = buttonsEasy;
            break;
            case HearingTypes.Natural:
                buttons = buttonsMedium;
            break;
            case HearingTypes.Chromatic:
                buttons = buttonsHard;
            break;
        }

        buttons.gameObject.SetActiveRecursively(true);
    }

    System.Collections.IEnumerator DelayedRightShuffle()
    {
        yield return new WaitForSeconds(Options.RightTime);
        Shuffle();
    }

    System.Collections.IEnumerator DelayedWrongShuffle()
    {
        yield return new WaitForSeconds(Options.ErrorTime);
        // The miss is scored only after the delay, just before the next round starts.
        Score.AddMiss();
        Shuffle();
    }

    void SoundNote(int index)
    {
        audio.PlayOneShot(noteAudios[index]);
    }

    public void Shuffle()
    {
        CompleteNote[] notes = Options.Range.RandomNoteInterval();
        rootNote = notes[0];
        intervalNote = notes[1];

        Debug.Log("Root: " + rootNote.Note + rootNote.Accident +
                  " Interval: " + intervalNote.Note + intervalNote.Accident);

        int fundamentalIndex = NoteArrays.GetIndexOfNote(rootNote);
        int intervalIndex = NoteArrays.GetIndexOfNote(intervalNote);

        Debug.Log("Interval: " + Mathf.Abs(fundamentalIndex - intervalIndex));

        PlaySounds();

        buttons.BroadcastMessage("Unlock");
    }

    void PlaySounds()
    {
        if(isPlayingNotes)
            return;

        int fundamentalIndex = NoteArrays.GetIndexOfNote(rootNote);
        int intervalIndex = NoteArrays.GetIndexOfNote(intervalNote);


        SoundNote(fundamentalIndex);

        // Harmonic intervals sound both notes at once; every other type plays the root now and the
        // interval note MELODIC_TIME later.
        if(Options.Range.TurnType == Types.Harmonic)
            SoundNote(intervalIndex);
        else
            StartCoroutine("SoundSecondNote");
    }

    System.Collections.IEnumerator SoundSecondNote()
    {
        isPlayingNotes = true;

        yield return new WaitForSeconds(MELODIC_TIME);

        int intervalIndex = NoteArrays.GetIndexOfNote(intervalNote);

        SoundNote(intervalIndex);

        isPlayingNotes = false;
    }

    public void Input(int interval, HearingButton button)
    {
        int fundamentalIndex = NoteArrays.GetIndexOfNote(rootNote);
        int intervalIndex = NoteArrays.GetIndexOfNote(intervalNote);

        // The expected answer is the index distance regardless of direction: indices 3 and 10 give
        // 7, and so do 10 and 3.
        int index = Mathf.Abs(fundamentalIndex - intervalIndex);

        Debug.Log("Input: " + interval + " Expected: " + index);


        if(index == interval)
        {
            button.PunchColor(Color.green);
            Score.AddHit();
            StartCoroutine("DelayedRightShuffle");
        }
        else
        {
            button.PunchColor(Color.red);
            button.audio.Play();
            // The correct button is found by its child name, so each answer button must be named
            // by its interval number, for example "7".
            buttons.FindChild(index.ToString()).GetComponent<HearingButton>().PunchColor(Color.green);
            StartCoroutine("DelayedWrongShuffle");
        }
    }

    void OnTap()
    {
        PlaySounds();
    }
}
