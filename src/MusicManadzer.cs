/*
 * Plays sound effects and one music track at a shared volume multiplier. zmianaPlaylisty pauses
 * the current track, plays the chosen one and sets gransko. While gransko is true, Update
 * reapplies the volume every frame; otherwise it stops the current track.
 */
using UnityEngine;

public class MusicManadzer : MonoBehaviour
{
    public AudioSource[] efektyDzwiekowe;
    public float mnoznikGlosnosci;
    public AudioSource[] muzyka;
    public int utwor;
    public bool gransko;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(gransko)
        {
            muzyka[utwor].GetComponentInParent<AudioSource>().volume = mnoznikGlosnosci;
        }
        else
        {
            muzyka[utwor].Stop();
        }
    }
    public void dzwiek(int liczba)
    {
        efektyDzwiekowe[liczba].Play();
        efektyDzwiekowe[liczba].volume = mnoznikGlosnosci;
    }
    public void zmianaPlaylisty(int naJaki)
    {
        muzyka[utwor].Pause();
        gransko = true;
        utwor = naJaki;
        muzyka[utwor].Play();
        muzyka[utwor].volume = mnoznikGlosnosci;
    }
}
