/*
 * Publishes scene UI references through static fields in Awake, so gameplay code can show
 * selectors and money tags without holding a reference to this object. Each frame it refreshes the
 * money and lives labels from GameProcessManager. The static helpers rely on Awake having run;
 * until then their fields are null.
 */
using Magenta;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class GameUIController : MonoBehaviour {

	public UIRootCloudController rootCloud;
	public GameObject killTileSelector;
	public LockedTileSelectorController lockedTileSelector;
	public Text moneyText;
	public Text lifeText;
	public Transform moneyTag;

	public static UIRootCloudController RootCloud;
	public static GameObject KillTileSelector;
	public static LockedTileSelectorController LockedTileSelector;
	public static Transform MoneyTag;

	// Use this for initialization
	void Awake () {
		RootCloud = rootCloud;
		KillTileSelector = killTileSelector;
		LockedTileSelector = lockedTileSelector;
		MoneyTag = moneyTag;
	}
	
	// Update is called once per frame
	void Update () {
		moneyText.text = GameProcessManager.Money.ToString ();
		lifeText.text = GameProcessManager.Lifes.ToString ();
	}

	public static void ShowKillTileSelector(TileController tileController) {
		KillTileSelector.transform.position = tileController.transform.position;
		KillTileSelector.SetActive (true);
	}

	public static void HideKillTileSelector() {
		KillTileSelector.SetActive (false);
	}

	public static void ShowLockedSelector(TileController tileController) {
		LockedTileSelector.Activate (tileController.transform.position);
	}

	/// <summary>
	/// Each call takes a fresh tag from the "MoneyTags" pool at the given position and shows the
	/// reward on it.
	/// </summary>
	public static void ShowMoneyTag(Vector3 position, int reward) {
		var tag = PoolManager.Pools ["MoneyTags"].Spawn (MoneyTag, position, Quaternion.identity);
		tag.GetComponent<MoneyTagController> ().Show (reward);
	}

}
