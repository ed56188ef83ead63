/*
 * Hooks each subclass's OnScreenResize to AdaptationManager's onScreenResize in Awake and removes
 * it in OnDestroy.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public abstract class AdaptationBase : MonoBehaviour
{
	protected abstract void OnScreenResize();

	protected virtual void Awake()
	{
		AdaptationManager.Instance.onScreenResize += this.OnScreenResize;
	}

	protected virtual void OnDestroy()
	{
		AdaptationManager.Instance.onScreenResize -= this.OnScreenResize;
	}
}
