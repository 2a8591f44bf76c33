using UnityEngine;

public class BlockTrain : MonoBehaviour {
	
	/// <summary>
	/// Starts as none until something sets the train state.
	/// </summary>
	public TrainState state = TrainState.none;

    public virtual void Main ()
	{
	}
}
