using UnityEngine;

// Token: 0x02000055 RID: 85
public class UiPanelControl : MonoBehaviour
{
	// Token: 0x0600042D RID: 1069 RVA: 0x00014686 File Offset: 0x00012886
	private void Start()
	{
	}

	// Token: 0x04000288 RID: 648
	private CanvasGroup canvasGroup;
}
