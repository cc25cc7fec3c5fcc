/*
 * Holds inspector references to a LetterGame and a MyLineRenderer and has no behaviour of its own.
 */
using UnityEngine;

public class LettersEditor : MonoBehaviour 
{
	public LetterGame letterGame;
	public MyLineRenderer letterTraceRenderer;
}
