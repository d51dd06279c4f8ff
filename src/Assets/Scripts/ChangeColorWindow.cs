/*
 * Offers up to three paid color changes. Draw fills one BrushSlot per unique random color and
 * hides the window when only one color is unlocked. It also hides the window when no slot ends up
 * enabled.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ChangeColorWindow : MonoBehaviour
{
	public BrushSlot[] slots;

	public void Trigger()
	{
		gameObject.SetActive(true);
		Draw();
	}

	void Draw()
	{
		bool _anyUnique = false;
		if (ColorDataController.UnlockedColors.Count == 1)
		{
			this.Disable();
		}
		List<eAxolType> Slotcolors = ColorDataController.GetUniqueRandomColors(3);

		for (int i = 0; i < slots.Length; i++)
		{
			if (i < Slotcolors.Count)
			{
				// The axolotl's current color is left out, so its slot is disabled.
				if (AxolotlEvolution.GetAxolotlIdentifier() != Slotcolors[i])
				{
					slots[i].Enable(Slotcolors[i]);
					_anyUnique = true;
				}
				else
				{
					slots[i].Disable();
				}
			}
			else
			{
				slots[i].Disable();
			}
		}

		if (!_anyUnique)
		{
			Disable();
		}
	}


	public void Disable()
	{
		gameObject.SetActive(false);
	}
}
