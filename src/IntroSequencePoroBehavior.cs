using UnityEngine;

/// <summary>
/// The poros of the game's opening: they wait until told to move normally (run along the track);
/// enabling this, as the game starts or once the tutorial is over, sets them all going.
/// </summary>
public class IntroSequencePoroBehavior : MonoBehaviour
{
	private static IntroSequencePoroBehavior mInstance;
	public static IntroSequencePoroBehavior instance { get { return mInstance; } }

	public GameObject[] poros = new GameObject[0];

	void Awake()
	{
		mInstance = this;
		enabled = false;
	}

	void OnEnable()
	{
		MakePorosMoveNormally(poros.Length);
	}

	/// <summary>
	/// The first l_num poros run along the track.
	/// </summary>
	public void MakePorosMoveNormally(int l_num)
	{
		for (int i = 0; i < l_num && i < poros.Length; i++)
		{
			poros[i].GetComponent<RunAlongTrackBehavior>().enabled = true;
		}
	}
}
