/*
 * Recomputes each frame the unlock flags that ShopSpecialManage reads: keys "100" to "103" follow
 * GameController.instance.maxScore against four score thresholds, and "104" follows the stored
 * "faseAtual" against a level threshold.
 */
using UnityEngine;

public class UnlockeSpecialPlayer : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		this.SpecialPlayerUpdate();
	}

	private void SpecialPlayerUpdate()
	{
		// Every key is rewritten as 1 or 0 each frame, so a flag returns to 0 whenever its value
		// is below the threshold; with a threshold of 500, a maxScore of 499 gives 0 and 500 gives
		// 1.
		if (GameController.instance.maxScore >= this.scoreNecessario01)
		{
			PlayerPrefs.SetInt("100", 1);
		}
		else
		{
			PlayerPrefs.SetInt("100", 0);
		}
		if (GameController.instance.maxScore >= this.scoreNecessario02)
		{
			PlayerPrefs.SetInt("101", 1);
		}
		else
		{
			PlayerPrefs.SetInt("101", 0);
		}
		if (GameController.instance.maxScore >= this.scoreNecessario03)
		{
			PlayerPrefs.SetInt("102", 1);
		}
		else
		{
			PlayerPrefs.SetInt("102", 0);
		}
		if (GameController.instance.maxScore >= this.scoreNecessario04)
		{
			PlayerPrefs.SetInt("103", 1);
		}
		else
		{
			PlayerPrefs.SetInt("103", 0);
		}
		if (PlayerPrefs.GetInt("faseAtual") >= this.levelNecessario01)
		{
			PlayerPrefs.SetInt("104", 1);
		}
		else
		{
			PlayerPrefs.SetInt("104", 0);
		}
	}

	[SerializeField]
	private int scoreNecessario01;

	[SerializeField]
	private int scoreNecessario02;

	[SerializeField]
	private int scoreNecessario03;

	[SerializeField]
	private int scoreNecessario04;

	[SerializeField]
	private int levelNecessario01;
}
