using UnityEngine;

// Token: 0x02000005 RID: 5
[RequireComponent(typeof(RectTransform))]
public abstract class AdaptationBase : MonoBehaviour
{
	// Token: 0x06000022 RID: 34
	protected abstract void OnScreenResize();

	// Token: 0x06000023 RID: 35 RVA: 0x00002A71 File Offset: 0x00000C71
	protected virtual void Awake()
	{
		// Subscribes here and unsubscribes in OnDestroy. A subclass that overrides either method
		// must call the base version, or the handler is never registered or stays on the manager
		// after this object is destroyed.
		AdaptationManager.Instance.onScreenResize += this.OnScreenResize;
	}

	// Token: 0x06000024 RID: 36 RVA: 0x00002A89 File Offset: 0x00000C89
	protected virtual void OnDestroy()
	{
		AdaptationManager.Instance.onScreenResize -= this.OnScreenResize;
	}
}
