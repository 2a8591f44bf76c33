/*
 * Tags a block with one of the listed states; the default is none.
 */
using UnityEngine;

public enum TrainState {
	none,
	slide1,
	slide2,
	jump1,
	jump2,
	direct,
	goodJob,
	ready,
	direct1,
	direct2
}

public class BlockTrain : MonoBehaviour {
	
	public TrainState state = TrainState.none;
}
