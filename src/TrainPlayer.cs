/*
 * Runs a training sequence driven by trigger hits. Entering an "airCollider" trigger asks the
 * Environment script to place an air-training object 70 units ahead. Entering an "instruction"
 * trigger reads that trigger's BlockTrain state and swaps the shown instruction object. Most
 * states hide the current object before showing the next, so an earlier trigger must already have
 * set currentInstruction. Some states start delay(), which briefly slows time and pauses step
 * handling.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrainPlayer : MonoBehaviour
{
    public BlockTrain determineState;

    /// <summary>
    /// The one instruction object now shown, which finish() and most trigger branches deactivate.
    /// </summary>
    private GameObject currentInstruction;
    public GameObject SlideInstruct1;
    public GameObject SlideInstruct2;
    public GameObject JumpInstruct1;
    public GameObject JumpInstruct2;
    public GameObject DirectInstruct;
    public GameObject DirectInstruct1;
    public GameObject DirectInstruct2;
    public GameObject GoodJobInstruct;
    public GameObject ReadyInstruct;

    public Environment Environment_Script; // reference to environ script

    /// <summary>
    /// Normal time scale saved by delay() before slowing, then restored once the slowed second
    /// ends.
    /// </summary>
    private float TempSpeed;

    public virtual void Start()
    {
        // Falls back to the first Environment in the scene when none is assigned in the Inspector.
        if (!Environment_Script) Environment_Script = FindObjectOfType(typeof(Environment)) as Environment;
    }

    /// <summary>
    /// Turns off the shared training flag and hides the shown instruction.
    /// </summary>
    public virtual void finish()
    {
        Environment.Training = false;

        currentInstruction.SetActiveRecursively(false);
    }

    public virtual void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("airCollider"))
            Environment_Script.PosAirTrain(other.gameObject.transform.position.z + 70);

        if (other.gameObject.CompareTag("instruction"))
        {
            determineState = other.GetComponent("BlockTrain") as BlockTrain;

			if (determineState.state == TrainState.slide1)
			{
				// slide1, goodJob and ready show their object without hiding a previous one.
				currentInstruction = SlideInstruct1;
				currentInstruction.SetActiveRecursively(true);
			}
			else if (determineState.state == TrainState.slide2)
			{
				currentInstruction.SetActiveRecursively(false);
				currentInstruction = SlideInstruct2;
				currentInstruction.SetActiveRecursively(true);
				// The second prompt of each pair gets a brief slow-motion pause.
				StartCoroutine(delay());
			}
			else if (determineState.state == TrainState.jump1)
			{
				currentInstruction.SetActiveRecursively(false);
				currentInstruction = JumpInstruct1;
				currentInstruction.SetActiveRecursively(true);
			}
			else if (determineState.state == TrainState.jump2)
			{
				currentInstruction.SetActiveRecursively(false);
				currentInstruction = JumpInstruct2;
				currentInstruction.SetActiveRecursively(true);
				StartCoroutine(delay());
			}
			else if (determineState.state == TrainState.direct)
			{
				currentInstruction.SetActiveRecursively(false);
				currentInstruction = DirectInstruct;
				currentInstruction.SetActiveRecursively(true);
			}
			else if (determineState.state == TrainState.goodJob)
			{
				currentInstruction = GoodJobInstruct;
				currentInstruction.SetActiveRecursively(true);
			}
			else if (determineState.state == TrainState.ready)
			{
				currentInstruction = ReadyInstruct;
				currentInstruction.SetActiveRecursively(true);
				gameResources.StartDistance = 501;
			}
			else if (determineState.state == TrainState.direct1)
			{
				currentInstruction.SetActiveRecursively(false);
				currentInstruction = DirectInstruct1;
				currentInstruction.SetActiveRecursively(true);
				StartCoroutine(delay());
			}
			else if (determineState.state == TrainState.direct2)
			{
				currentInstruction.SetActiveRecursively(false);
				currentInstruction = DirectInstruct2;
				currentInstruction.SetActiveRecursively(true);
				StartCoroutine(delay());
				// Training ends once the last direction prompt shows, while that prompt stays
				// visible.
				Environment.Training = false;
			}
        }
    }

    /// <summary>
    /// Waits 0.15 s of scaled time, then runs at 0.4 speed for 1 s of scaled time, which is about
    /// 2.5 s of real time. A call that starts while another is slowed keeps the normal speed it
    /// stored.
    /// </summary>
    public virtual IEnumerator delay()
    {
        yield return new WaitForSeconds(0.15f);
        if (Time.timeScale != .4f) TempSpeed = Time.timeScale;
        Time.timeScale = .4f;
        // Goes to components on this GameObject; resumeSteps below undoes it after the slowed
        // second.
        SendMessage("pauseSteps");
        yield return new WaitForSeconds(1);
        Time.timeScale = TempSpeed;
        SendMessage("resumeSteps");
    }
}
