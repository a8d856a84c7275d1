/*
 * Fills one rank row from a SnakeBase. It writes the name, writes the HP as text into the death
 * label and sets the kill label to a fixed "0", then activates the row if it is hidden.
 */
using UnityEngine;

public class TeamRankItem
{
	private TeamRankItemView item;
	public TeamRankItem ( TeamRankItemView view)
	{
		item = view;
	}

	public void SetRankData( SnakeBase data)
	{
		item._name.text = data.GetName();
		item._death.text = data.GetHp() + string.Empty;
		item._kill.text = "0";
		SetShow();
	}
	
	public void SetHiden()
	{
		item.gameObject.SetActive(false);
	}
	
	private void SetShow()
	{
		if(!item.gameObject.activeInHierarchy)
		{
			item.gameObject.SetActive(true);
		}
	}

}
