/*
 * Shows the congratulations popup for the strongest milestone reached, judged from GameControl's
 * sacred-object total and completion checks, sets the localized text, and records in PlayerPrefs
 * which milestone popups have already appeared.
 */
using UnityEngine;

public class CongratulationsController : MonoBehaviour
{
	public UILabel labelCongrats;

	public UILabel labelTitleCongrats;

	private void Start()
	{
	}

	/// <summary>
	/// With controlShow false the popup is always activated and only text and flags change; with it
	/// true the popup shows only when the milestone's flag is still unset, and is hidden otherwise.
	/// </summary>
	public void showPopup(bool controlShow)
	{
		if (!controlShow)
		{
			base.gameObject.SetActive(true);
		}
		// Branches run from strongest to weakest and only the first match runs: ten objects plus a
		// completed game lands here, not in the objects-only branch; labelTitleCongrats changes
		// only in this branch.
		if (GameControl.GetSacredObjectCompletionTotal() >= 10 && GameControl.isTheGameCompleted())
		{
			this.labelTitleCongrats.text = Localization.Get("UNBELIEVABLE");
			this.labelCongrats.text = Localization.Get("CONGRATS_TEXT_ALL_COMPLETED");
			// Reaching the top milestone also marks each lesser one as seen, so none of them pops
			// up later; the fully-completed branch likewise marks plain completion.
			if (PlayerPrefs.GetInt("GAME_ALL_COMPLETED_POPUP", 0) == 0)
			{
				PlayerPrefs.SetInt("GAME_ALL_COMPLETED_POPUP", 1);
				PlayerPrefs.SetInt("GAME_OBJECTS_COMPLETED_POPUP", 1);
				PlayerPrefs.SetInt("GAME_WORLD_COMPLETED_POPUP", 1);
				PlayerPrefs.SetInt("GAME_WORLD_FULLYCOMPLETED_POPUP", 1);
				if (controlShow)
				{
					base.gameObject.SetActive(true);
				}
			}
			else if (controlShow)
			{
				base.gameObject.SetActive(false);
			}
		}
		else if (GameControl.GetSacredObjectCompletionTotal() >= 10)
		{
			this.labelCongrats.text = Localization.Get("CONGRATS_TEXT_OBJECTS");
			if (PlayerPrefs.GetInt("GAME_OBJECTS_COMPLETED_POPUP", 0) == 0)
			{
				PlayerPrefs.SetInt("GAME_OBJECTS_COMPLETED_POPUP", 1);
				if (controlShow)
				{
					base.gameObject.SetActive(true);
				}
			}
			else if (controlShow)
			{
				base.gameObject.SetActive(false);
			}
		}
		else if (GameControl.isTheGameFullyCompleted())
		{
			this.labelCongrats.text = Localization.Get("CONGRATS_TEXT_WORLDFULLYCOMPLETED");
			if (PlayerPrefs.GetInt("GAME_WORLD_FULLYCOMPLETED_POPUP", 0) == 0)
			{
				PlayerPrefs.SetInt("GAME_WORLD_FULLYCOMPLETED_POPUP", 1);
				PlayerPrefs.SetInt("GAME_WORLD_COMPLETED_POPUP", 1);
				if (controlShow)
				{
					base.gameObject.SetActive(true);
				}
			}
			else if (controlShow)
			{
				base.gameObject.SetActive(false);
			}
		}
		else if (GameControl.isTheGameCompleted())
		{
			this.labelCongrats.text = Localization.Get("CONGRATS_TEXT_WORLDCOMPLETED");
			if (PlayerPrefs.GetInt("GAME_WORLD_COMPLETED_POPUP", 0) == 0)
			{
				PlayerPrefs.SetInt("GAME_WORLD_COMPLETED_POPUP", 1);
				if (controlShow)
				{
					base.gameObject.SetActive(true);
				}
			}
			else if (controlShow)
			{
				base.gameObject.SetActive(false);
			}
		}
		else
		{
			this.labelCongrats.text = "Keep trying!";
			if (controlShow)
			{
				base.gameObject.SetActive(false);
			}
		}
	}

	public void hidePopup()
	{
		base.gameObject.SetActive(false);
	}

	public void onClickOK()
	{
		this.hidePopup();
	}
}
