/*
 * Maps each AudioType value to one AudioSource field and plays it, gating music on
 * GameData.isMusicOn and sound effects on GameData.isSoundOn. A source whose loop flag is set is
 * recorded in one of two lists when played, and stop removes it again. turnOn/turnOff, pause and
 * resume walk only these lists, so they affect looping sources only. One-shot sources are never
 * tracked.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioController : Instance<AudioController>
{
	/// <summary>
	/// Looping sound-effect sources that were started through play and not yet removed through
	/// stop; addToLooplist keeps each source in the list once.
	/// </summary>
	public List<AudioSource> loopList_Sound;
	public List<AudioSource> loopList_Music;

	public AudioSource music_main;
	public AudioSource music_ui;
	public AudioSource sound_audience_man;
	public AudioSource sound_audience_playing;
	public AudioSource sound_audience_playing_intense;
	public AudioSource sound_audience_women;
	public AudioSource sound_ball_dribble;
	public AudioSource sound_ballhitbasketry;
	public AudioSource sound_button;
	public AudioSource sound_cheer_score;
	public AudioSource sound_countdown;
	public AudioSource sound_dunk;
	public AudioSource sound_getcoin;
	public AudioSource sound_getgem;
	public AudioSource sound_layup;
	public AudioSource sound_lose;
	public AudioSource sound_net;
	public AudioSource sound_shoerubground;
	public AudioSource sound_timeup;
	public AudioSource sound_win;
	public AudioSource sound_changeModeOrTeam;
	public AudioSource sound_dialog;
	public AudioSource sound_normalcard;
	public AudioSource sound_specialcard;
	public AudioSource sound_tag;
	public AudioSource sound_unlock;
	public AudioSource sound_levelup;
	public AudioSource sound_whistle;
	public AudioSource sound_achievestar;
	public AudioSource sound_audience_whistle;
	public AudioSource sound_defense;
	public AudioSource sound_catch;
	public AudioSource sound_weak;
	public AudioSource sound_costcoin;
	public AudioSource sound_costgem;
	public AudioSource sound_s_card;
	
	/// <summary>
	/// Only Music_main and Music_ui count as music; every other mapped type is a sound effect. A
	/// type without a case, or a field left unassigned, leaves source null and nothing happens.
	/// </summary>
	public void play(AudioType audioType)
	{
		AudioSource source = null;
		bool isMusic = false;
		switch (audioType) 
		{
		case AudioType.Music_main:
			isMusic = true;
			source = music_main;
			break;
		case AudioType.Music_ui:
			isMusic = true;
			source = music_ui;
			break;
		case AudioType.Sound_audience_man:
			source = sound_audience_man;
			break;
		case AudioType.Sound_audience_playing:
			source = sound_audience_playing;
			break;
		case AudioType.Sound_audience_playing_intense:
			source = sound_audience_playing_intense;
			break;
		case AudioType.Sound_audience_women:
			source = sound_audience_women;
			break;
		case AudioType.Sound_ballhitbasketry:
			source = sound_ballhitbasketry;
			break;
		case AudioType.Sound_ball_dribble:
			source = sound_ball_dribble;
			break;
		case AudioType.Sound_button:
			source = sound_button;
			break;
		case AudioType.Sound_cheer_score:
			source = sound_cheer_score;
			break;
		case AudioType.Sound_countdown:
			source = sound_countdown;
			break;
		case AudioType.Sound_dunk:
			source = sound_dunk;
			break;
		case AudioType.Sound_getcoin:
			source = sound_getcoin;
			break;
		case AudioType.Sound_getgem:
			source = sound_getgem;
			break;
		case AudioType.Sound_layup:
			source = sound_layup;
			break;
		case AudioType.Sound_lose:
			source = sound_lose;
			break;
		case AudioType.Sound_net:
			source = sound_net;
			break;
		case AudioType.Sound_shoerubground:
			source = sound_shoerubground;
			break;
		case AudioType.Sound_timeup:
			source = sound_timeup;
			break;
		case AudioType.Sound_win:
			source = sound_win;
			break;
		case AudioType.Sound_changeModeOrTeam:
			source = sound_changeModeOrTeam;
			break;
		case AudioType.Sound_dialog:
			source = sound_dialog;
			break;
		case AudioType.Sound_normalcard:
			source = sound_normalcard;
			break;
		case AudioType.Sound_specialcard:
			source = sound_specialcard;
			break;
		case AudioType.Sound_tag:
			source = sound_tag;
			break;
		case AudioType.Sound_unlock:
			source = sound_unlock;
			break;
		case AudioType.Sound_levelup:
			source = sound_levelup;
			break;
		case AudioType.Sound_whistle:
			source = sound_whistle;
			break;
		case AudioType.Sound_achievestar:
			source = sound_achievestar;
			break;
		case AudioType.Sound_audience_whistle:
			source = sound_audience_whistle;
			break;
		case AudioType.Sound_defense:
			source = sound_defense;
			break;
		case AudioType.Sound_catch:
			source = sound_catch;
			break;
		case AudioType.Sound_weak:
			source = sound_weak;
			break;
		case AudioType.Sound_costcoin:
			source = sound_costcoin;
			break;
		case AudioType.Sound_costgem:
			source = sound_costgem;
			break;
		case AudioType.Sound_s_card:
			source = sound_s_card;
			break;
		}
		
		// The looping source is listed before the on/off check. A loop requested while music or
		// sound is off is therefore still remembered, and resume or turnOnMusic/turnOnSound will
		// start it later.
		if(source!=null){
			if (source.loop) {
				addToLooplist(source, isMusic);
			}	
			if (isMusic) {
				if (GameData.isMusicOn)
				{
					source.Play();
				}
			} else {
				// In the game scene, phones flagged super low skip sound effects here. This return
				// comes after the loop bookkeeping, so a looping sound is still listed and a later
				// turnOnSound or resume will play it.
				if (Application.loadedLevel == Global.sceneGame && MyScreen.isSuperLowPhone) {
					return;
				}
				if (GameData.isSoundOn)
				{
					source.Play();
				}
			}
		}
	}

	/// <summary>
	/// Only Music_ui and Sound_audience_playing can be stopped; other types are ignored. Stopping
	/// also unlists the source, so resume will not restart it.
	/// </summary>
	public void stop(AudioType soundType)
	{
		AudioSource source = null;
		bool isMusic = false;
		switch (soundType)
		{
		case AudioType.Music_ui:
			isMusic = true;
			source = music_ui;
			break;
		case AudioType.Sound_audience_playing:
			source = sound_audience_playing;
			break;
		}
		if(source!=null){
			source.Stop ();
			removeFromLoopList(source, isMusic);
		}
	}
	
	/// <summary>
	/// Stops the tracked music loops but keeps them listed, so turnOnMusic can restart the same
	/// set.
	/// </summary>
	public void turnOffMusic()
	{
		for (int i = 0; i < loopList_Music.Count; i++) {
			loopList_Music[i].Stop();
		}
	}

	public void turnOnMusic()
	{
		for (int i = 0; i < loopList_Music.Count; i++) {
			loopList_Music[i].Play();
		}
	}
	
	public void turnOffSound()
	{
		for (int i = 0; i < loopList_Sound.Count; i++) {
			loopList_Sound[i].Stop();
		}
	}
	
	public void turnOnSound()
	{			
		for (int i = 0; i < loopList_Sound.Count; i++) {
			loopList_Sound[i].Play();
		}
	}

	/// <summary>
	/// Stops every tracked loop without clearing the lists. resume then restarts only the groups
	/// whose setting is on at that moment.
	/// </summary>
	public void pause()
	{
		turnOffMusic ();
		turnOffSound ();
	}

	public void resume()
	{
		if (GameData.isSoundOn) {
			turnOnSound ();
		}
		if (GameData.isMusicOn) {
			turnOnMusic ();
		}
	}

	/// <summary>
	/// The Contains check keeps each source once, so a loop played repeatedly is restarted only
	/// once per turnOn call.
	/// </summary>
	void addToLooplist(AudioSource audio, bool isMusic)
	{
		if (isMusic) {
			if (!loopList_Music.Contains(audio)) {
				loopList_Music.Add(audio);
			}
		} else {
			if (!loopList_Sound.Contains(audio)) {
				loopList_Sound.Add(audio);
			}
		}
	}

	void removeFromLoopList(AudioSource audio, bool isMusic)
	{
		if (isMusic) {
			loopList_Music.Remove(audio);
		} else {
			loopList_Sound.Remove(audio);
		}
	}
}
