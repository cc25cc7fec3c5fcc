/*
 * ScriptableObject asset holding per-letter content. Each entry has fill, outline and trace data
 * for the capital and lower-case shapes, a Spanish-only marker, badge sprites, and page data for
 * each language.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "LettersData", menuName = "LettersData", order = 2)]
public class LettersData : ScriptableObject 
{
	[System.Serializable]
	public struct Letter 
	{
		public Sprite LetterCapFillImage;
		public Sprite LetterLowFillImage;
		public Color LetterTraceColor;
		public Sprite LetterCapImage;
		[SerializeField]
		public List<Trace> LetterCapTrace;
		public Sprite LetterLowerImage;
		[SerializeField]
		public List<Trace> LetterLowerTrace;
		public bool OnlySpanish;
		public Sprite BadgetActive;
		public Sprite BadgetInactive;
		/// <summary>
		/// Indexed by language: other scripts read page[0] in English mode and page[1] otherwise,
		/// so each letter needs at least two entries.
		/// </summary>
		public PageData[] page;
	}

	[System.Serializable]
	public struct PageData
	{
		public AudioClip LetterAudio;
		public Sprite Circular;
		public string StrCircular;
		public AudioClip CircularAudio;
		public Sprite Photo;
		public AudioClip PhotoAudio;
		public string PhotoName;
		public Sprite Stamp;
		public string StampName;
		public AudioClip StampAudio;
		public Sprite Flag;
		public string CountryName;
		public AudioClip CountryAudio;
		public AudioClip Audio;
	}

	[System.Serializable]
	public struct Trace 
	{
		public List<Vector2> points;
	}

	/// <summary>
	/// Other scripts index this list by letter index, the same index used for the 27 status slots
	/// of each language.
	/// </summary>
	public List<Letter> Data;
}
