using UnityEngine;

/// <summary>
/// Keeps track of the user score.
/// </summary>
public class Score {
	
	
	
	/// <summary>
	/// The timer.
	/// </summary>
	private float timer;
	
	/// <summary>
	/// The hits.
	/// </summary>
	private int hits;
	
	/// <summary>
	/// The misses.
	/// </summary>
	private int misses;
	
	/// <summary>
	/// The sequenced misses.
	/// </summary>
	private int sequencedMisses;
	
	
	
	/// <summary>
	/// Prevents a default instance of the <see cref="Score"/> class from being created.
	/// </summary>
	private Score () {
		
	}
	
	
	
	/// <summary>
	/// The singleton instance.
	/// </summary>
	private static Score _instance = null;
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>
	/// The instance.
	/// </value>
	private static Score instance {
		get {
			if (_instance == null) {
				_instance = new Score();
			}
			
			return _instance;
		}
	}
	
	
	
	/// <summary>
	/// Reset the score.
	/// </summary>
	public static void Reset() {
		// Dropping the instance makes the next access create a fresh score with all counters at
		// zero.
		_instance = null;
	}
	
	/// <summary>
	/// Updates the timer.
	/// </summary>
	/// <param name='delta'>Delta.</param>
	public static void UpdateTimer(float delta) {
		// The caller supplies the elapsed time, usually once per frame.
		instance.timer += delta;
	}
	
	/// <summary>
	/// Gets the timer.
	/// </summary>
	/// <value>
	/// The timer.
	/// </value>
	public static float Timer {
		get {
			return instance.timer;
		}
	}
	
	/// <summary>
	/// Adds a hit.
	/// </summary>
	public static void AddHit() {
		// A hit always resets the run of consecutive misses to zero.
		instance.hits++;
		// You can't have sequenced misses if you had a hit.
		instance.sequencedMisses = 0;
	}
	
	/// <summary>
	/// Gets the hits.
	/// </summary>
	/// <value>
	/// The hits.
	/// </value>
	public static int Hits {
		get {
			return instance.hits;
		}
	}
	
	/// <summary>
	/// Adds a miss.
	/// </summary>
	public static void AddMiss() {
		instance.misses++;
		// Counts misses since the last hit. Only AddHit resets it.
		instance.sequencedMisses++;
	}
	
	/// <summary>
	/// Gets the misses.
	/// </summary>
	/// <value>
	/// The misses.
	/// </value>
	public static int Misses {
		get {
			return instance.misses;
		}
	}
	
	/// <summary>
	/// Gets the sequenced misses.
	/// </summary>
	/// <value>
	/// The sequenced misses.
	/// </value>
	public static int SequencedMisses {
		get {
			return instance.sequencedMisses;
		}
	}
}
