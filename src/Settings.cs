/*
 * Runs a countdown timer on an object that survives scene loads, and schedules random audio clips
 * and freeze events during the "Crono" scene. Each frame, Update advances the timer, records the
 * video entry matching a newly entered scene, and in Crono builds the audio schedule once. It then
 * derives freeze times from gaps between those audio times and fires audio, freeze and snowflake
 * events when the remaining seconds equal a scheduled value. Other components drive the timer
 * through startTimer, pauseTimer and resumeTimer.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

	    public enum VideoType {
	    	intro,
	    	win,
	    	lose
	    }

	    /// <summary>
	    /// Update picks the entry whose startAtEndScene equals the scene just loaded.
	    /// </summary>
	    [System.Serializable]
		public class Videos {
			public VideoType videoType;
			public string videoName;
			public string startAtEndScene;
			public string moveToScene;
		}

		/// <summary>
		/// Maps a timer length in seconds to how many random audio clips to schedule.
		/// </summary>
		[System.Serializable]
		public class AudioRandomSetting {
			public int timeElementInSec;
			public int numberOfAudio;
		}

		/// <summary>
		/// Maps a timer length to a freeze count; also sizes the pick in checkSpaceForEvent.
		/// </summary>
		[System.Serializable]
		public class FrozenRandomSetting {
			public int timeElementInSec;
			public int numberOfFreeze;
		}

		/// <summary>
		/// One gap between two consecutive audio start times, built by checkSpaceForEvent.
		/// </summary>
		[System.Serializable]
		public class EventRandomStart {
			public int indexAudioRandom;
			public int beforeAudio;
			public int nextAudio;
			public int deltaT;
		}

		[System.Serializable]
		public class Settings: MonoBehaviour {
			
			public Videos[] VideoSetting;
			public FrozenRandomSetting[] frozenRandomSetting = new FrozenRandomSetting[2];
			private bool b_isRandomEventSet;
			/// <summary>
			/// Freeze times compared against restSeconds; entries that have fired are set to -1.
			/// </summary>
			private UnityScript.Lang.Array eventToStartTime =  new UnityScript.Lang.Array();
			public AudioRandomSetting[] audioRandomSetting = new AudioRandomSetting[6];
			/// <summary>
			/// Audio start values indexed by clip, compared against restSeconds; played entries
			/// become -1.
			/// </summary>
			private UnityScript.Lang.Array audioToStartTime =  new UnityScript.Lang.Array();
			public int numAudioRandom;
		    /// <summary>
		    /// pauseTimer overwrites this with the remaining seconds, so resuming counts down from
		    /// there.
		    /// </summary>
		    public int countDownSeconds;
		    public Font countDownFont;
		    public Color countDownColor;
		    public int countDownSize;
		    public int playerNumber;
			public String textTime;
			public String videoName;
			public int videoIndex;
			private float startTime;
      		/// <summary>
      		/// Whole seconds left, truncated each frame while the timer runs.
      		/// </summary>
      		private int restSeconds;
      		private int roundedRestSeconds;
      		private int displaySeconds;
      		private int displayMinutes;
      		private int resumedTime;
      		private bool b_isBonusInGame;
      		private int snowFlakeBonus;
		    public bool b_isCountDownActive;
		    /// <summary>
		    /// Key for the random-setting lookups; copied from countDownSeconds on the first Crono
		    /// frame if still 0.
		    /// </summary>
		    public int timerTime;
		    private bool b_isCountDownPaused;
			private String scene;
		    private String lastScene;
		    private bool b_isRandomAudioSet;
		    private bool b_isQueueAudioRandom;
		    private int queueAudioIndex;
		    private bool b_isPlayingAudio;

			private AudioRandom audioRandomComponent;

			private int numberOfAudioRandom;

			/// <summary>
			/// Keeps this component and its state alive across LoadLevel calls.
			/// </summary>
			public virtual  void  Awake (){
				DontDestroyOnLoad(this.transform);
			}
			
	        public virtual  void  Start (){
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
	            b_isCountDownActive = false;
		    	b_isCountDownPaused = false;
				audioRandomComponent = ((AudioRandom)(gameObject.GetComponent(typeof(AudioRandom))));
	        }

	        public virtual  void  Update (){
		        if(b_isCountDownActive && ! b_isCountDownPaused) {
		            // t counts from the last startTimer or resumeTimer; with countDownSeconds 600
		            // and t 0.4, restSeconds is 599.
		            float t = Time.time - startTime;
		            restSeconds = ((int)(countDownSeconds - t));
		            if(restSeconds > 0) {
		                roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		                // For 599 this gives 9 minutes and 59 seconds, shown as "09:59".
		                displaySeconds = roundedRestSeconds % 60;
		                displayMinutes = roundedRestSeconds / 60;
		                textTime = System.String.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
		            }
		            else if(restSeconds == 0) {
		                timerOver();
		            }
		        }
				// Comparing with lastScene makes the video lookup run once per scene change rather
				// than every frame.
				scene = Application.loadedLevelName;

				if(scene != lastScene){
					lastScene = scene;
					// When several entries match, the last one wins; with none, videoName keeps
					// its earlier value.
					for(int i = 0; i < VideoSetting.Length; i++) {
						String startScene = VideoSetting[i].startAtEndScene;
						if(startScene == lastScene) {
							videoName = VideoSetting[i].videoName;
							videoIndex = i;
						}
					}
				}


			// Both schedules are built once per Settings lifetime, because neither flag is cleared
			// in this class.
			if(scene == "Crono") {
				if(!b_isRandomAudioSet) {
					int numberOfAudio = 0;
					int unitTime = 0;
					if(timerTime == 0){
						timerTime = countDownSeconds;
					}
					for(int i = 0; i < audioRandomSetting.Length;i++){

						// Only the first entry matching timerTime is used; with no match
						// numberOfAudio stays 0 and no clips are scheduled.
						if(audioRandomSetting[i].timeElementInSec == timerTime) {
							numberOfAudio = audioRandomSetting[i].numberOfAudio;
							unitTime = timerTime/numberOfAudio;
							print("Unit Time Random Audio: " + unitTime);
							break;
						}
					}
					// With timerTime 1200 and 4 clips, unitTime is 300: clip 0 gets 60 to 299, and
					// clip 2 gets 600 plus 0 to 299.
					for(int i = 0; i < numberOfAudio;i++){
						int randomStart;

						if(i==0) {
							randomStart = UnityEngine.Random.Range(60,unitTime);
							audioToStartTime[0] = randomStart;
						}
						else if(i<numberOfAudio) {
							randomStart = UnityEngine.Random.Range(0,unitTime);
							audioToStartTime[i] =  unitTime*i + randomStart;
						}
						else if(i == numberOfAudio){
							randomStart = UnityEngine.Random.Range(0,unitTime-60);
							audioToStartTime[i] =  unitTime*i + randomStart;
						}
					}
					b_isRandomAudioSet = true;

				}

				if(!b_isRandomEventSet){
					// Integer Random.Range excludes its upper bound, so bonusIndex is 1 and the
					// bonus depends only on countDownSeconds exceeding 1200.
					int bonusIndex = UnityEngine.Random.Range(1,2);
					UnityEngine.Debug.Log("RandomBonus: " + bonusIndex);
					if(countDownSeconds > 1200 && bonusIndex == 1) {
						b_isBonusInGame = true;
					}
					int numberOfFreeze = 0;
					int unitTime;
					if(timerTime == 0){
						timerTime = countDownSeconds;
					}
					for(int i = 0; i < frozenRandomSetting.Length;i++){
						if(frozenRandomSetting[i].timeElementInSec == timerTime) {
							numberOfFreeze = frozenRandomSetting[i].numberOfFreeze;
							unitTime = timerTime/numberOfFreeze;
							break;
						}
					}


					// Freeze times come from gaps in the audio schedule, so they are built only
					// after it exists.
					UnityScript.Lang.Array eventTimes = checkSpaceForEvent(audioToStartTime);
					
					// With no time left for it, the bonus is dropped.
					if(eventTimes.length == 0) b_isBonusInGame = false;
					if(b_isBonusInGame) {
						UnityEngine.Debug.Log("BONUS SNOWFLAKE");
						// One candidate time goes to the snowflake, which is why
						// checkSpaceForEvent draws one extra when the bonus is on.
						int temp = UnityEngine.Random.Range(0,eventTimes.length);
						snowFlakeBonus = ((int)(eventTimes[temp]));
						UnityEngine.Debug.Log("Snowflake start at: " + snowFlakeBonus);
						eventTimes.RemoveAt(temp);
					}
					eventToStartTime = eventTimes;

					UnityEngine.Debug.Log("Num Space: " + eventToStartTime.length);
					for(int i = 0; i < eventToStartTime.length; i++) {
						UnityEngine.Debug.Log(eventToStartTime[i]);
					}
					b_isRandomEventSet = true;
				}
			}



				
				// restSeconds holds each value for a full second, so equality checks still match
				// across many frames.
				if(b_isBonusInGame && snowFlakeBonus == restSeconds && scene=="Crono") {
					GameObject snow = GameObject.Find("SnowFlake");
					Snowflake snowFlake = ((Snowflake)(snow.GetComponent(typeof(Snowflake))));
					snowFlake.ActivateSnowflake();
				}
				if(b_isRandomEventSet) {
					for(int i = 0; i < eventToStartTime.length; i++) {
						int tempEvent = ((int)(eventToStartTime[i]));
						if(restSeconds == tempEvent && tempEvent != -1 && scene=="Crono") {
							UnityEngine.Debug.Log("FREEZE");
							GameObject frozen = GameObject.Find("Frozen");
							Frozen frozenScript = ((Frozen)(frozen.GetComponent(typeof(Frozen))));
							frozenScript.startFrost();
							// Setting -1 stops the same freeze from firing again on later frames
							// of that second.
							eventToStartTime[i] = -1;
						}
					}
				}
				if(b_isRandomAudioSet) {
					int i;
					for(i = 0; i < audioToStartTime.length; i++) {
						int tempAudioStart = ((int)audioToStartTime[i]);
						if(restSeconds == tempAudioStart && tempAudioStart != -1) {
							if(scene=="Crono") {
								// While a clip is playing, the index is queued instead of starting
								// another clip over it.
								b_isPlayingAudio = audioRandomComponent.b_isPlaying;
								if(!b_isPlayingAudio) {
									print(audioToStartTime[i] + " " + i);
									GameObject audioRandom = GameObject.Find("AudioRandom");
									AudioPlane audioPlaneComponent = ((AudioPlane)(audioRandom.GetComponent(typeof(AudioPlane))));
									audioRandomComponent.PlayRandomAudio(audioPlaneComponent);
									audioToStartTime[i] = -1;
								}
								else {
									queueAudioIndex = i;
									b_isQueueAudioRandom = true;
								}
							}
							else {
									// Outside Crono the match is only queued, and it is
									// rescheduled once the scene is Crono again.
									queueAudioIndex = i;
									b_isQueueAudioRandom = true;
							}
						}
					}
					// Moves the queued clip 15 seconds further down the countdown, e.g. from 420
					// remaining to 405. Only the last index queued in a frame is kept.
					if(scene=="Crono" && b_isQueueAudioRandom) {
						audioToStartTime[queueAudioIndex] = restSeconds-15;
						b_isQueueAudioRandom = false;
					}
				}
	      }

	        /// <summary>
	        /// Counting starts from countDownSeconds, so that value must be set before this call.
	        /// </summary>
	        public virtual bool startTimer (){
		        b_isCountDownActive = true;
		        startTime = Time.time;
				return true;
			}
			
			public virtual bool pauseTimer (){
				print("ispaused");
				// Storing the remaining seconds as the new length lets resumeTimer continue by
				// resetting startTime.
				countDownSeconds = restSeconds;
		    	b_isCountDownPaused = true;
				return true;
			}

		    public virtual bool resumeTimer (){
				print("resumed");
				b_isCountDownPaused = false;
				startTime = Time.time;
		        return true;
			}

			public virtual bool resetTimer (){
		    	b_isCountDownActive = false;
		        textTime = "";
				// Puts the length back to 600 seconds, ten minutes.
				countDownSeconds = 600;
		        b_isCountDownActive = false;
		    	b_isCountDownPaused = false;
		        return true;
			}
					
		    public virtual  void  timerOver (){
				Debug.Log("Time Over");
				b_isCountDownActive = false;
		    	// Formats the final value before loading the "Video" scene.
		    	roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		    	displaySeconds = roundedRestSeconds % 60;
		    	displayMinutes = roundedRestSeconds / 60;
		    	textTime = System.String.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);	
				Application.LoadLevel("Video");
			}

			/// <summary>
			/// Turns gaps between consecutive audio times into candidate freeze times and returns a
			/// random subset. eventStatus is filled from index 1 and slot 0 stays null, so times
			/// 100, 400, 700 give gaps of 300 in slots 1 and 2.
			/// </summary>
			public virtual UnityScript.Lang.Array checkSpaceForEvent(UnityScript.Lang.Array audioArray){
				UnityScript.Lang.Array resultArrayList = new UnityScript.Lang.Array();
				UnityScript.Lang.Array emptySpace = new UnityScript.Lang.Array();

				EventRandomStart[] eventStatus = new EventRandomStart[audioArray.length];

				int pointerEvent = 1;
				for(int i = 0; i < audioArray.length;i++) {
					int deltaT = 0;
					if(i < audioArray.length-1) {
						int nextTimeInt = ((int)audioArray[i+1]);
						int actualTimeInt = ((int)audioArray[i]);
						deltaT = nextTimeInt - actualTimeInt;
						eventStatus[pointerEvent] = new EventRandomStart();
						eventStatus[pointerEvent].beforeAudio = actualTimeInt;
						eventStatus[pointerEvent].nextAudio = nextTimeInt;
						eventStatus[pointerEvent].deltaT = deltaT;
						pointerEvent++;
					}
				}

				int numOfSpace = 0;
				for(int i = 1; i< eventStatus.Length; i++) {
					// Only gaps longer than 140 seconds count as room for an event.
					if(eventStatus[i].deltaT > 140) numOfSpace++;
				}

				EventRandomStart[] goodEventSpace = new EventRandomStart[numOfSpace];

				int newPointer = 0;
				for(int i = 1; i< eventStatus.Length; i++) {
					if(eventStatus[i].deltaT > 140) {
						goodEventSpace[newPointer] = eventStatus[i];
						newPointer++;
					}
				}
				for(int i = 0; i < goodEventSpace.Length; i++ ){
					// For a gap of 300 ending at 400, half is 150, less 60 gives 90, and the start
					// is 400 - 20 - 90 = 290.
					int demiDeltaT = ((int)Mathf.Floor(goodEventSpace[i].deltaT / 2));
					demiDeltaT = demiDeltaT - 60;
					int MinThreshold = goodEventSpace[i].nextAudio - 20;
					int startAtTime = MinThreshold - demiDeltaT;
					emptySpace.Add(startAtTime);
				}
				int deleteNum = 0;
				// The pick count is the freeze count for timerTime, plus one for the snowflake; if
				// several settings match, the last one wins.
				foreach(FrozenRandomSetting freezeSetting in frozenRandomSetting){
					if(freezeSetting.timeElementInSec == timerTime) {
						deleteNum = freezeSetting.numberOfFreeze;
						if (b_isBonusInGame) deleteNum++;
					}
				}
				// With more candidates than picks, that many distinct times are drawn at random.
				// Otherwise every candidate is returned, and with none the result is empty.
				if(emptySpace.length > 0) {
					if(emptySpace.length > deleteNum) {
						int j = 0;
						for(int i = 0; i < deleteNum; i++) {
							int limit = emptySpace.length;
							j = UnityEngine.Random.Range(0,limit);
							resultArrayList.Add(emptySpace[j]);
							emptySpace.RemoveAt(j);
						}
					}
					else {
						UnityEngine.Debug.Log("Else");
						resultArrayList = emptySpace;
					}
				}
				


				return resultArrayList;
			}
		}
