/*
 * Asset data for one axolotl variant: its id, type enums, color material and body color, plus egg,
 * emoji and body-part sprites. New assets are created from the Datas/AxolotlType menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Axolotl_", menuName = "Datas/AxolotlType", order = 0)]
public class AxolotlType : ScriptableObject
{
	public int iD;
	public eAxolType identifier;
	public eColor mainColor;
	public eRaces mainType;
	public Material colorMaterial;
	public Sprite egg;
	public Color bodyColor;
    public Sprite emoji;
    public Sprite emojiBack;
	public Sprite head;
	public Sprite body;
	public Sprite limbs;
	public Sprite tail;
	public Sprite mainGills;
}
