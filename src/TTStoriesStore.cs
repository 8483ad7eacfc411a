/*
 * Builds, once per run, a table that maps each story identifier to an ordered array of story line
 * objects, and exposes it through the static shared instance. The constructor fills eleven
 * entries. Each is a literal array of sprite changes, colour and fade steps, speech keys, sounds,
 * waits and, once, a disable step. Every portrait and sound is looked up from
 * TTResourcesManager.shared while the table is built, so that manager must be ready before this
 * type is first used. The table only holds data; no method here runs a story.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TTStoriesStore
{
	/// <summary>
	/// Keyed by story identifier; each value is the whole script for that story, in array order.
	/// Reading a key that was never assigned through the indexer throws KeyNotFoundException, while
	/// TryGetValue returns false instead. The field is public and writable, so any caller can add,
	/// replace or remove whole stories at runtime. Every lookup returns the same array instance,
	/// not a copy, so changing an array or its line objects changes every later playback.
	/// </summary>
	public Dictionary<TTStorieIdentifier, TTStoryLine[]> stories;
	/// <summary>
	/// Runs only from the static initializer at the end of the class, so shared is the one
	/// instance. Each portrait and audio is fetched by indexing TTResourcesManager.shared.portraits
	/// and audios. If any of those lookups throws, the exception leaves the static initializer as a
	/// TypeInitializationException, and TTStoriesStore stays unusable for the rest of the run.
	/// </summary>
	private TTStoriesStore()
	{
		this.stories = new Dictionary<TTStorieIdentifier, TTStoryLine[]>();
		// Introduction: 22 entries, all with first argument 0, and twelve speech keys
		// intro_text_01 to intro_text_12. It opens with a sprite change, then a colour entry with
		// alpha 0 and final argument 0f, then opaque black with 1f, then a fade with 1f before the
		// first speech. Assigning through the indexer adds the key, or silently replaces the value
		// if the same identifier is assigned twice.
		this.stories[TTStorieIdentifier.Introduction] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNormal],0f),
			new TTSCLColor(0, new Color(0,0,0,0), 0f),
			new TTSCLColor(0, new Color(0,0,0,1), 1f),
			new TTSCLFade(0, 1, 1f),
			new TTSCLSpeak(0, "intro_text_01"),
			new TTSCLSpeak(0, "intro_text_02"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnThink],0f),
			new TTSCLSpeak(0, "intro_text_03"),
			new TTSCLSpeak(0, "intro_text_04"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnAngry],0f),
			new TTSCLSpeak(0, "intro_text_05"),
			new TTSCLSpeak(0, "intro_text_06"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSerious],0f),
			new TTSCLSpeak(0, "intro_text_07"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnExcited],0f),
			new TTSCLSpeak(0, "intro_text_08"),
			new TTSCLSpeak(0, "intro_text_09"),
			new TTSCLSpeak(0, "intro_text_10"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNervous],0f),
			new TTSCLSpeak(0, "intro_text_11"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnCheer],0f),
			new TTSCLSpeak(0, "intro_text_12"),
		};
		// DojoYo_Introduction: 27 entries using first arguments 0 and 1, with fourteen speeches
		// level_01_story_00 to _13. Both slots get a sprite first, then a fade or colour entry
		// with final argument 0f. Timed 1f entries follow, but slot 1's TTSCLFade(1, 1f, 1f) comes
		// after slot 0 speaks level_01_story_00, not before it.
		this.stories[TTStorieIdentifier.DojoYo_Introduction] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNormal],0f),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLFade(0, 0f, 0f),
			new TTSCLColor(1, new Color(0,0,0,0), 0f),
			new TTSCLFade(0, 1f, 1f),
			new TTSCLColor(1, new Color(0,0,0,1), 1f),
			new TTSCLSpeak(0, "level_01_story_00"),
			new TTSCLFade(1, 1f, 1f),
			new TTSCLSpeak(1, "level_01_story_01"),
			new TTSCLSpeak(1, "level_01_story_02"),
			new TTSCLSpeak(1, "level_01_story_03"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),
			new TTSCLSpeak(0, "level_01_story_04"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnExcited],0f),
			new TTSCLSpeak(0, "level_01_story_05"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaThink],0f),
			new TTSCLSpeak(1, "level_01_story_06"),
			new TTSCLSpeak(1, "level_01_story_07"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(1, "level_01_story_08"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),
			new TTSCLSpeak(0, "level_01_story_09"),
			new TTSCLSpeak(1, "level_01_story_10"),
			new TTSCLSpeak(1, "level_01_story_11"),
			new TTSCLSpeak(1, "level_01_story_12"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnCheer],0f),
			new TTSCLSpeak(0, "level_01_story_13"),
		};

		// DojoYo_Introduction2: 29 entries, thirteen speeches level_02_story_00 to _12, and the
		// first story to use first arguments 2 and 3. Each appears in a four-entry group: ItemGet
		// sound, TTSCLFade(n, 1, 0.5f), TTSLWait(2f), TTSCLFade(n, 0, 0.5f). Slot 3 gets the group
		// after the second speech and slot 2 after the fifth. The same slot-2 group recurs in
		// DojoYo_Fight_End and JalapenoRestaurant_End as separate literal copies, so editing one
		// leaves the others unchanged.
		this.stories[TTStorieIdentifier.DojoYo_Introduction2] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNormal],0f),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(1, "level_02_story_00"),
			new TTSCLSpeak(1, "level_02_story_01"),
			new TTSLSound(TTResourcesManager.shared.audios[TTAudioIdentifier.ItemGet], 1f),
			new TTSCLFade(3, 1, 0.5f),
			new TTSLWait(2f),
			new TTSCLFade(3, 0, 0.5f),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaThink],0f),
			new TTSCLSpeak(1, "level_02_story_02"),
			new TTSCLSpeak(1, "level_02_story_03"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),
			new TTSCLSpeak(0, "level_02_story_04"),
            new TTSLSound(TTResourcesManager.shared.audios[TTAudioIdentifier.ItemGet], 1f),
			new TTSCLFade(2, 1, 0.5f),
			new TTSLWait(2f),
			new TTSCLFade(2, 0, 0.5f),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(1, "level_02_story_05"),
			new TTSCLSpeak(1, "level_02_story_06"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnExcited],0f),
			new TTSCLSpeak(0, "level_02_story_07"),
			new TTSCLSpeak(1, "level_02_story_08"),
			new TTSCLSpeak(1, "level_02_story_09"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaHappy],0f),
			new TTSCLSpeak(1, "level_02_story_10"),
			new TTSCLSpeak(0, "level_02_story_11"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(1, "level_02_story_12"),
		};
		// DojoYo_Fight_Intro: 25 entries, fifteen speeches level_03_pre_00 to _14, only slots 0
		// and 1, and no fade, colour or wait entries. A Jump4 sound sits between the DawnNervous3
		// sprite change and the speech after it.
		this.stories[TTStorieIdentifier.DojoYo_Fight_Intro] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNormal],0f),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),

			new TTSCLSpeak(1, "level_03_pre_00"),
			new TTSCLSpeak(1, "level_03_pre_01"),
			new TTSCLSpeak(1, "level_03_pre_02"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnCheer],0f),
			new TTSCLSpeak(0, "level_03_pre_03"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNormal],0f),
			new TTSCLSpeak(1, "level_03_pre_04"),
			new TTSCLSpeak(1, "level_03_pre_05"),
			new TTSCLSpeak(1, "level_03_pre_06"),
			new TTSCLSpeak(1, "level_03_pre_07"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnCheer],0f),
			new TTSCLSpeak(0, "level_03_pre_08"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnThink],0f),
			new TTSCLSpeak(0, "level_03_pre_09"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaHappy],0f),	
			new TTSCLSpeak(1, "level_03_pre_10"),
			new TTSCLSpeak(1, "level_03_pre_11"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNervous3],0f),
            new TTSLSound(TTResourcesManager.shared.audios[TTAudioIdentifier.Jump4], 1f),
			new TTSCLSpeak(0, "level_03_pre_12"),
			new TTSCLSpeak(1, "level_03_pre_13"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaSerious],0f),
			new TTSCLSpeak(1, "level_03_pre_14"),
		};
		// DojoYo_Fight_FirstStage: four entries. Here slot 0 gets Chiriya portraits (ChiriyaHappy,
		// then ChiriyaNormal) instead of the Dawn portraits it gets in the longer stories, and
		// speaks tutorial_10 and tutorial_11.
		this.stories[TTStorieIdentifier.DojoYo_Fight_FirstStage] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaHappy],0f),
			new TTSCLSpeak(0, "tutorial_10"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(0, "tutorial_11"),
		};
		// DojoYo_Fight_SecondStage: two entries, a ChiriyaSerious sprite on slot 0 and the single
		// speech key tutorial_12, which continues the tutorial_ numbering from the first stage.
		this.stories[TTStorieIdentifier.DojoYo_Fight_SecondStage] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaSerious],0f),
			new TTSCLSpeak(0, "tutorial_12"),
		};
		// DojoYo_Fight_End: the longest story, with 62 entries and 34 speeches level_03_story_00
		// to _33 on slots 0 and 1. Slot 0 starts on DawnDamage. After speech _09 and a
		// DawnSurprise change, it uses the slot-2 ItemGet, fade, wait, fade group. Speeches _07 to
		// _09 belong to slot 1 even though the sprite change just before them targets slot 0.
		this.stories[TTStorieIdentifier.DojoYo_Fight_End] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnDamage],0f),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(1, "level_03_story_00"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaThink],0f),
			new TTSCLSpeak(1, "level_03_story_01"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),
			new TTSCLSpeak(0, "level_03_story_02"),
			new TTSCLSpeak(0, "level_03_story_03"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaHappy],0f),
			new TTSCLSpeak(1, "level_03_story_04"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnAngry],0f),
			new TTSCLSpeak(0, "level_03_story_05"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(1, "level_03_story_06"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSerious],0f),
			new TTSCLSpeak(1, "level_03_story_07"),
			new TTSCLSpeak(1, "level_03_story_08"),
			new TTSCLSpeak(1, "level_03_story_09"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),
			new TTSLSound(TTResourcesManager.shared.audios[TTAudioIdentifier.ItemGet], 1f),
			new TTSCLFade(2, 1, 0.5f),
			new TTSLWait(2f),
			new TTSCLFade(2, 0, 0.5f),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnExcited],0f),
			new TTSCLSpeak(0, "level_03_story_10"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaThink],0f),
			new TTSCLSpeak(1, "level_03_story_11"),
			new TTSCLSpeak(1, "level_03_story_12"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnLove],0f),
			new TTSCLSpeak(0, "level_03_story_13"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(1, "level_03_story_14"),
			new TTSCLSpeak(0, "level_03_story_15"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaAngry],0f),
			new TTSCLSpeak(1, "level_03_story_16"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNervous],0f),
			new TTSCLSpeak(0, "level_03_story_17"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(1, "level_03_story_18"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnThink],0f),
			new TTSCLSpeak(0, "level_03_story_19"),
			new TTSCLSpeak(1, "level_03_story_20"),
			new TTSCLSpeak(1, "level_03_story_21"),
			new TTSCLSpeak(1, "level_03_story_22"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaSerious],0f),
			new TTSCLSpeak(1, "level_03_story_23"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),
			new TTSCLSpeak(0, "level_03_story_24"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(1, "level_03_story_25"),
			new TTSCLSpeak(1, "level_03_story_26"),
			new TTSCLSpeak(1, "level_03_story_27"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnCheer],0f),	
			new TTSCLSpeak(0, "level_03_story_28"),
			new TTSCLSpeak(1, "level_03_story_29"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNormal],0f),
			new TTSCLSpeak(1, "level_03_story_30"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaHappy],0f),
			new TTSCLSpeak(1, "level_03_story_31"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.ChiriyaNormal],0f),
			new TTSCLSpeak(1, "level_03_story_32"),
			new TTSCLSpeak(0, "level_03_story_33"),
		};
		// JalapenoRestaurant_Arrival: 13 entries, all on slot 0, with six speeches
		// level_04_story_00 to _05. It opens with a TTSCLFade(0, 0f, 0f) and TTSCLFade(0, 1f, 1f)
		// pair, which also opens FinalDoor and appears in Mariachi. A CowSound and TTSLWait(3) sit
		// between speech _02 and the sprite change before _03.
		this.stories[TTStorieIdentifier.JalapenoRestaurant_Arrival] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),
			new TTSCLFade(0, 0f, 0f),
			new TTSCLFade(0, 1f, 1f),
			new TTSCLSpeak(0, "level_04_story_00"),
			new TTSCLSpeak(0, "level_04_story_01"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSerious],0f),
			new TTSCLSpeak(0, "level_04_story_02"),
            new TTSLSound(TTResourcesManager.shared.audios[TTAudioIdentifier.CowSound], 1f),
			new TTSLWait(3),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),
			new TTSCLSpeak(0, "level_04_story_03"),
			new TTSCLSpeak(0, "level_04_story_04"),
			new TTSCLSpeak(0, "level_04_story_05"),
		};

		// JalapenoRestaurant_FinalDoor: six entries on slot 0 only: a DawnDamage sprite, the same
		// fade pair as Arrival, then speeches level_05_story_00 to _02.
		this.stories[TTStorieIdentifier.JalapenoRestaurant_FinalDoor] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnDamage],0f),
			new TTSCLFade(0, 0f, 0f),
			new TTSCLFade(0, 1f, 1f),
			new TTSCLSpeak(0, "level_05_story_00"),
			new TTSCLSpeak(0, "level_05_story_01"),
			new TTSCLSpeak(0, "level_05_story_02"),
		};

		// JalapenoRestaurant_Mariachi: 53 entries with twenty speeches level_06_story_00 to _19.
		// It is the only story with a TTSCLDisable entry (slot 2) and the only one that gives a
		// speech to slot 3, right after a MariachiCannon sprite and TTSCLFade(3, 1, 0f).
		// Color.clear and Color.black here have the same values as the literals Color(0,0,0,0) and
		// Color(0,0,0,1) used earlier. The AlarmEffect entry is the only TTSLSound given 0.5f
		// instead of 1f.
		this.stories[TTStorieIdentifier.JalapenoRestaurant_Mariachi] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnDamage],0f),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.MariachiNormal],0f),
			new TTSCLFade(0, 0f, 0f),
			new TTSCLColor(1, Color.clear, 0f),
			new TTSCLFade(0, 1f, 1f),
			new TTSCLSpeak(0, "level_06_story_00"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),
			new TTSCLSpeak(0, "level_06_story_01"),
			new TTSCLSpeak(0, "level_06_story_02"),
			new TTSCLFade(0, 0f, 0.25f),
            new TTSLSound(TTResourcesManager.shared.audios[TTAudioIdentifier.AchivementEffect], 1f),
			new TTSLWait(2),
			new TTSCLFade(0, 1f, 0.25f),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnHappy],0f),
			new TTSCLSpeak(0, "level_06_story_03"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnCheer],0f),
			new TTSCLSpeak(0, "level_06_story_04"),
			new TTSCLColor(1, Color.black, 0.25f),
			new TTSCLSpeak(1, "level_06_story_05"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSerious],0f),
			new TTSCLSpeak(0, "level_06_story_06"),
			new TTSCLFade(1, 1f, 0.5f),
			new TTSCLSpeak(1, "level_06_story_07"),
			new TTSCLSpeak(1, "level_06_story_08"),
			new TTSCLSpeak(1, "level_06_story_09"),
			new TTSCLSpeak(0, "level_06_story_10"),
			new TTSCLSpeak(1, "level_06_story_11"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.MariachiNeat],0f),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNervous],0f),
			new TTSCLSpeak(1, "level_06_story_12"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNervous2],0f),
			new TTSCLSpeak(1, "level_06_story_13"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnNervous3],0f),
			new TTSCLSpeak(1, "level_06_story_14"),
            new TTSLSound(TTResourcesManager.shared.audios[TTAudioIdentifier.ChipStack5], 1f),
			new TTSCLDisable(2),
			new TTSCLFade(1, 0f, 0f),
			new TTSCLChangeSprite(3, TTResourcesManager.shared.portraits[TTPortraitIdentifier.MariachiCannon],0f),
			new TTSCLFade(3, 1, 0f),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),	
			new TTSLWait(2),
			new TTSCLSpeak(3, "level_06_story_15"),
			new TTSCLFade(3, 0, 0.25f), 
			new TTSLWait(0.5f),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSerious],0f),	
			new TTSCLSpeak(0, "level_06_story_16"),
			new TTSLSound(TTResourcesManager.shared.audios[TTAudioIdentifier.AlarmEffect], 0.5f),
			new TTSLWait(3),
			new TTSCLSpeak(1, "level_06_story_17"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSurprise],0f),	
			new TTSCLSpeak(1, "level_06_story_18"),
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSerious],0f),	
			new TTSCLSpeak(0, "level_06_story_19"),
		};

		// JalapenoRestaurant_End: 18 entries with speeches level_06_story_20 to _28, continuing
		// the numbering where Mariachi stops at _19. It reuses the slot-2 ItemGet group. Near the
		// end it has TTSCLFade(0, 0f, 1f) with no later slot-0 fade before the last two slot-1
		// speeches.
		this.stories[TTStorieIdentifier.JalapenoRestaurant_End] = new TTStoryLine[]
		{
			new TTSCLChangeSprite(0, TTResourcesManager.shared.portraits[TTPortraitIdentifier.DawnSerious],0f),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.MariachiDamage],0f),
			new TTSCLSpeak(1, "level_06_story_20"),
			new TTSCLSpeak(0, "level_06_story_21"),
			new TTSCLSpeak(0, "level_06_story_22"),
			new TTSLSound(TTResourcesManager.shared.audios[TTAudioIdentifier.ItemGet], 1f),
			new TTSCLFade(2, 1, 0.5f),
			new TTSLWait(2f),
			new TTSCLFade(2, 0, 0.5f),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.MariachiAngry],0f),
			new TTSCLSpeak(1, "level_06_story_23"),
			new TTSCLSpeak(1, "level_06_story_24"),
			new TTSCLSpeak(1, "level_06_story_25"),
			new TTSCLSpeak(0, "level_06_story_26"),
			new TTSCLFade(0, 0f, 1f),
			new TTSCLSpeak(1, "level_06_story_27"),
			new TTSCLChangeSprite(1, TTResourcesManager.shared.portraits[TTPortraitIdentifier.MariachiDamage],0f),
			new TTSCLSpeak(1, "level_06_story_28"),
		};
	}
	/// <summary>
	/// Static field initializer: the private constructor runs no later than the first access to
	/// shared, so every TTResourcesManager lookup above happens then. Assigning a new instance to
	/// shared replaces the whole table for every later reader.
	/// </summary>
	public static TTStoriesStore shared = new TTStoriesStore();
}
