/*
 * Keeps a pool of eleven AudioSources on the player object. Indexes 0 to 9 are handed out for
 * command and selection sounds, and index 10 is kept for the alarm. PlayAudio loads the clip by
 * path on each call and gives pooled sounds a slight random pitch.
 */
using UnityEngine;

public class PlayerAudio : MonoBehaviour {
    private AudioSource[] playerAudios;

    private void Start() {
        playerAudios = new AudioSource[11];
        for(int i = 0; i < 11; i++) {
            playerAudios[i] = this.gameObject.AddComponent<AudioSource>();
            playerAudios[i].playOnAwake = false;
            playerAudios[i].volume = 0.3f;
        }
    }

    public void PlayAudio(AudioType type) {
        AudioSource currentAudio = FindInactiveAudioPlayer();
        // Pitch varies by up to 5% either way. Only pooled sounds get this, so the alarm source
        // keeps its default pitch of 1.
        currentAudio.pitch = Random.Range(0.95f, 1.05f);
        switch(type) {
            case AudioType.SELECT_UNIT:
                currentAudio.clip = Resources.Load<AudioClip>("Sounds/click");
                break;
            case AudioType.ATTACK_COMMAND:
                currentAudio.clip = Resources.Load<AudioClip>("Sounds/Sing4");
                break;
            case AudioType.MOVE_COMMAND:
                currentAudio.clip = Resources.Load<AudioClip>("Sounds/Sing3");
                break;
            case AudioType.GATHER_COMMAND:
                currentAudio.clip = Resources.Load<AudioClip>("Sounds/Sing2");
                break;
            case AudioType.BUILD_COMMAND:
                currentAudio.clip = Resources.Load<AudioClip>("Sounds/Sing1");
                break;
            case AudioType.ALARM:
                playerAudios[10].clip = Resources.Load<AudioClip>("Sounds/Sing5");
                playerAudios[10].Play();
                return;
        }
        currentAudio.Play();
    }

    private AudioSource FindInactiveAudioPlayer() {
        // The loop stops at Length - 1 so index 10 stays free for the alarm. If all of 0 to 9 are
        // playing, source 0 is reused and its sound restarts.
        for(int i = 0; i < playerAudios.Length - 1; i++) {
            if(!playerAudios[i].isPlaying) {
                return playerAudios[i];
            }
        }
        return playerAudios[0];
    }

    public enum AudioType {
        SELECT_UNIT, ATTACK_COMMAND, MOVE_COMMAND, GATHER_COMMAND, BUILD_COMMAND, ALARM
    }
}
