/*
 * Unity component with an empty Start and a private CanvasGroup field.
 */
using UnityEngine;

public class UiPanelControl : MonoBehaviour
{
	private void Start()
	{
	}

	private CanvasGroup canvasGroup;
}
