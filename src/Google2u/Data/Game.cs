/*
 * Holds the localized game texts as one row per rowIds member, stored in a list indexed by the
 * member's integer value. A single instance is built lazily through a nested class, and its
 * private constructor fills every slot. Rows are looked up by enum value directly or by member
 * name, which is parsed into the enum first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	// The "Game" sheet: the game's texts. English and Spanish are written; the other columns repeat the English text.
	public sealed class Game : IGoogle2uDB
	{
		/// <summary>
		/// The nested class's static field is built only when Instance is first read, so the table
		/// is created once and on first use.
		/// </summary>
		private class NestedGame
		{
			internal static readonly Game instance = new Game();
		}

		/// <summary>
		/// Each member's integer value is its slot in Rows, so reordering members moves which slot
		/// a text is stored in and read from.
		/// </summary>
		public enum rowIds {
			Index_0, Index_3, Index_8, Market_1, Market_2, Market_3, Settings_0,
			Minigame_Remember, Minigame_Swipe, New_Decoration, bonus_coins, bonus_pearls,
			Notification_Forgot,
			Notification_Attention_0, Notification_Attention_1, Notification_Attention_2, Notification_Attention_3, Notification_Attention_4,
			Notification_Comeback_0, Notification_Comeback_1, Notification_Comeback_2, Notification_Comeback_3, Notification_Comeback_4,
			ShareMessage_0, ShareMessage_1, ShareMessage_2, ShareMessage_3, ShareMessage_4, shareTreasure_0, shareDecoration_0,
			tutorial_1, tutorial_2, tutorial_3, tutorial_4, tutorial_5, tutorial_6, tutorial_7, tutorial_8, tutorial_11, tutorial_12
		}

		/// <summary>
		/// The list starts with one null entry per member; a member with no matching Add keeps a
		/// null row.
		/// </summary>
		public List<GameRow> Rows = new List<GameRow>(new GameRow[Enum.GetValues(typeof(rowIds)).Length]);

		private Game()
		{
			Add(rowIds.Index_0, "Axolog", "Ajolog");
			Add(rowIds.Index_3, "Shop", "Tienda");
			Add(rowIds.Index_8, "Index", "Índice");
			Add(rowIds.Market_1, "Food Market", "Mercado de comida");
			Add(rowIds.Market_2, "Egg Market", "Mercado de huevos");
			Add(rowIds.Market_3, "Hat Boutique", "Boutique de sombreros");
			Add(rowIds.Settings_0, "Settings", "Ajustes");
			Add(rowIds.Minigame_Remember, "Remember the dance!", "¡Recuerda el baile!");
			Add(rowIds.Minigame_Swipe, "Now swipe the steps!", "¡Ahora desliza los pasos!");
			Add(rowIds.New_Decoration, "New decoration!", "¡Nueva decoración!");
			Add(rowIds.bonus_coins, "Bonus coins!", "¡Monedas extra!");
			Add(rowIds.bonus_pearls, "Bonus pearls!", "¡Perlas extra!");
			Add(rowIds.Notification_Forgot, "Your axolotl needs you! Come and take care of it.", "¡Tu ajolote te necesita! Ven a cuidarlo.");
			Add(rowIds.Notification_Attention_0, "Your axolotl wants to play with you!", "¡Tu ajolote quiere jugar contigo!");
			Add(rowIds.Notification_Attention_1, "Your axolotl is waving at you!", "¡Tu ajolote te está saludando!");
			Add(rowIds.Notification_Attention_2, "Someone wants a cuddle!", "¡Alguien quiere un abrazo!");
			Add(rowIds.Notification_Attention_3, "Your axolotl is bored. Come say hi!", "Tu ajolote está aburrido. ¡Ven a saludarlo!");
			Add(rowIds.Notification_Attention_4, "Your axolotl has a surprise for you!", "¡Tu ajolote tiene una sorpresa para ti!");
			Add(rowIds.Notification_Comeback_0, "Your axolotl misses you. Come back!", "Tu ajolote te extraña. ¡Vuelve!");
			Add(rowIds.Notification_Comeback_1, "It's been a while! Your axolotl is waiting.", "¡Ha pasado un tiempo! Tu ajolote te espera.");
			Add(rowIds.Notification_Comeback_2, "Your axolotl is hungry for your visit!", "¡Tu ajolote tiene hambre de tu visita!");
			Add(rowIds.Notification_Comeback_3, "New treasures are waiting in the pond!", "¡Nuevos tesoros te esperan en el estanque!");
			Add(rowIds.Notification_Comeback_4, "Your axolotl wonders where you are.", "Tu ajolote se pregunta dónde estás.");
			Add(rowIds.ShareMessage_0, "Look at my cute axolotl!", "¡Mira mi lindo ajolote!");
			Add(rowIds.ShareMessage_1, "Meet my axolotl!", "¡Conoce a mi ajolote!");
			Add(rowIds.ShareMessage_2, "My axolotl is the cutest!", "¡Mi ajolote es el más lindo!");
			Add(rowIds.ShareMessage_3, "Say hi to my axolotl!", "¡Saluda a mi ajolote!");
			Add(rowIds.ShareMessage_4, "What a happy axolotl!", "¡Qué ajolote tan feliz!");
			Add(rowIds.shareTreasure_0, "My axolotl found a treasure!", "¡Mi ajolote encontró un tesoro!");
			Add(rowIds.shareDecoration_0, "Look at my axolotl's new decoration!", "¡Mira la nueva decoración de mi ajolote!");
			Add(rowIds.tutorial_1, "Hello! Welcome to your new home.", "¡Hola! Bienvenido a tu nuevo hogar.");
			Add(rowIds.tutorial_2, "This is your axolotl. It lives in water and loves attention.", "Este es tu ajolote. Vive en el agua y le encanta la atención.");
			Add(rowIds.tutorial_3, "It looks sad. Pet it with the love button!", "Se ve triste. ¡Acarícialo con el botón de amor!");
			Add(rowIds.tutorial_4, "It's hungry! Drag some food to it.", "¡Tiene hambre! Arrástrale algo de comida.");
			Add(rowIds.tutorial_5, "These bars show how loved, fed and clean it is.", "Estas barras muestran cuán querido, alimentado y limpio está.");
			Add(rowIds.tutorial_6, "When a bar runs low, your axolotl needs you.", "Cuando una barra baja, tu ajolote te necesita.");
			Add(rowIds.tutorial_7, "It got dirty! Clean it with the shower.", "¡Se ensució! Límpialo con la regadera.");
			Add(rowIds.tutorial_8, "It's ready to grow! Tap it to evolve.", "¡Está listo para crecer! Tócalo para que evolucione.");
			Add(rowIds.tutorial_11, "Look, a new egg! A new friend is on the way.", "¡Mira, un huevo nuevo! Un nuevo amigo viene en camino.");
			Add(rowIds.tutorial_12, "That's all! Take good care of your axolotl.", "¡Eso es todo! Cuida bien a tu ajolote.");
		}

		private void Add(rowIds id, string en, string sp)
		{
			// Writes by slot, so a second Add for the same id replaces the first.
			Rows[(int)id] = new GameRow(en, sp);
		}

		public static Game Instance { get { return NestedGame.instance; } }

		public GameRow GetRow(rowIds in_RowID)
		{
			// No range check: the enum value is the list index as it stands.
			return Rows[(int)in_RowID];
		}

		/// <summary>
		/// Enum.Parse is case-sensitive and also accepts numeric strings: "Shop" throws and returns
		/// null after the log, while "5" returns row 5. "99" throws ArgumentOutOfRangeException and
		/// a null input throws ArgumentNullException; both derive from ArgumentException, so they
		/// are logged the same way and return null.
		/// </summary>
		public GameRow GetRow(string in_RowString)
		{
			GameRow row = null;
			try {
				row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			} catch (ArgumentException) {
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
	}

	[Serializable]
	public class GameRow : IGoogle2uRow
	{
		public string _EN, _SP, _FR, _pt_BR, _RU, _GER, _CN_Simplified, _CN_Taiwan, _JPN, _ITA, _KOR, _THAI, _MY;

		/// <summary>
		/// Trim strips leading and trailing whitespace; a null argument would throw a
		/// NullReferenceException here.
		/// </summary>
		public GameRow(string __EN, string __SP)
		{
			_EN = __EN.Trim();
			_SP = __SP.Trim();
			// The chained assignment gives every other language column the same trimmed English
			// string.
			_FR = _pt_BR = _RU = _GER = _CN_Simplified = _CN_Taiwan = _JPN = _ITA = _KOR = _THAI = _MY = _EN;
		}
	}
}
