/*
 * ScriptableObject asset holding a list of chips, each a pair of sprites for the active and
 * inactive look.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "ChipsData", menuName = "ChipsData", order = 3)]
public class ChipsData : ScriptableObject 
{
	[System.Serializable]
	public struct Chip 
	{
		public Sprite Active;
		public Sprite Inactive;
	}
	public List<Chip> data;
}
