/// <summary>
/// Records the player box's time, position, velocity, death and jump state into a fixed array of
/// entries, then plays them back after a level load. WriteReplayInfo fills entries while not
/// replaying. OnLevelWasLoaded resets the counters and, when active, switches to replay mode and
/// hands each entry to ReadReplayInfo at its recorded time. The replay flag lives on the
/// GameplayInfo of the same GameObject, which is fetched in Start and after every level load;
/// Update mirrors that flag into modeReplay and the level time into curTime.
/// </summary>
[System.Serializable]
public class ReplayEntry {
	public float time ;
	public UnityEngine.Vector3 position ;
	public UnityEngine.Vector3 rigidBodyVelocity ;
	public bool isDead = false;
	public bool isJump = false;
}
[System.Serializable]
public class ReplayRegistry {
	public float timeStep = 1f;
	/// <summary>
	/// Counts the recorded entries; playback runs this many steps.
	/// </summary>
	public int totalEntries ;
	/// <summary>
	/// Every slot must already hold a ReplayEntry, because WriteReplayInfo assigns fields in place;
	/// the array length caps how much is recorded.
	/// </summary>
	public ReplayEntry[] replayEntries ;
}
[System.Serializable]
public class ReplayRecorder : UnityEngine.MonoBehaviour {
	public bool isActive = false;
	public GameplayInfo gameplayInfo ;
	public bool modeReplay = false;
	public UnityEngine.GameObject playerBox ;
	public PlayerInfo playerInfo ;
	public float lastTime ;
	public float curTime ;
	public int lastEntry ;
	public int lastPlayedEntry ;
	public float nextEntryTime ;
	public int maxEntries = 100;
	public ReplayRegistry replayRegistry ;

	public void Awake(){
		
	}
	
	public void Start(){
	    gameplayInfo = this.gameObject.GetComponent(typeof(GameplayInfo)) as GameplayInfo;
	}
	
	public void Update(){
		if (isActive) {
			modeReplay = gameplayInfo.modeReplay;
			curTime = UnityEngine.Time.timeSinceLevelLoad;
		
		}
	}
	
	public System.Collections.IEnumerator OnLevelWasLoaded(){
	    gameplayInfo = this.gameObject.GetComponent(typeof(GameplayInfo)) as GameplayInfo;
		// Replay mode is set first, so that ResetInfo keeps the recorded entries to play back.
		if(isActive) gameplayInfo.modeReplay = true;
		ResetInfo();
		if(!isActive){
			yield return new UnityEngine.WaitForSeconds (0.1f);
			gameplayInfo.modeReplay = false;
		}else{
			gameplayInfo.modeReplay = true;
			for (int i = 0; i<replayRegistry.totalEntries; ++i){
				// Waits until the next entry's recorded level time; for example, an entry at 3.2 s
				// with curTime 1.0 waits 2.2 s.
				nextEntryTime= replayRegistry.replayEntries[lastPlayedEntry].time-curTime;
				yield return new UnityEngine.WaitForSeconds (nextEntryTime);
				ReadReplayInfo();
			}
		}
	}
	
	public void ResetInfo (){
		if(isActive){
		lastEntry=0;
		lastPlayedEntry=0;
		lastTime=0;
		curTime=0;
		if(!gameplayInfo.modeReplay) replayRegistry.totalEntries=0;
		}else{
		// When recording is inactive, replay mode is turned off both on the shared GameplayInfo
		// and in the local copy.
		gameplayInfo.modeReplay=false;
		modeReplay=false;
		}
	}
	
	
 	
	public void RecordReset(){
 		
	}
	
	public void WriteReplayInfo(bool isJump=false, float x=0, float y=0, float z=0 ){
		// Writes only while recording and not replaying, and only while free slots remain.
		if(!modeReplay && isActive && lastEntry < replayRegistry.replayEntries.Length){
			replayRegistry.replayEntries[lastEntry].time=UnityEngine.Time.timeSinceLevelLoad;
			replayRegistry.replayEntries[lastEntry].position=playerBox.transform.position;
			replayRegistry.replayEntries[lastEntry].isDead=playerInfo.isDead;
			replayRegistry.replayEntries[lastEntry].isJump=isJump;
			replayRegistry.replayEntries[lastEntry].rigidBodyVelocity=playerBox.rigidbody.velocity;
			if (isJump){
				// For a jump, the passed x, y and z replace the body's velocity, so playback can
				// hand x and y to PlayerInfo.Jump.
				replayRegistry.replayEntries[lastEntry].rigidBodyVelocity.x=x;
				replayRegistry.replayEntries[lastEntry].rigidBodyVelocity.y=y;
				replayRegistry.replayEntries[lastEntry].rigidBodyVelocity.z=z;
			}
			++replayRegistry.totalEntries;
			++lastEntry;
		}
	}
	
	public void ReadReplayInfo(){
		playerBox.transform.position=replayRegistry.replayEntries[lastPlayedEntry].position;
	    // Velocity is zeroed after the move, then either set from the entry or produced by Jump,
	    // which receives only x and y.
	    playerBox.rigidbody.velocity= UnityEngine.Vector3.zero;
		playerInfo.isDead=replayRegistry.replayEntries[lastPlayedEntry].isDead;
		if (replayRegistry.replayEntries[lastPlayedEntry].isJump){
		    UnityEngine.Vector3 vel = replayRegistry.replayEntries[lastPlayedEntry].rigidBodyVelocity;
			playerInfo.Jump (vel.x, vel.y);
		}
		else
		  playerBox.rigidbody.velocity=replayRegistry.replayEntries[lastPlayedEntry].rigidBodyVelocity;
		// Advancing here selects the entry whose time the next wait in OnLevelWasLoaded measures.
		++lastPlayedEntry;
	}
 	
	public void Main(){}
}
