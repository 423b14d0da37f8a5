/*
 * Tells iAPManager whether the attached button is a restore button each time that button is
 * clicked. It listens only while the component is enabled.
 */
using LorvaTor;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class iAPHelper : LateBehaviour
{
    public bool IsRestore;
    [OdinSerialize] [ShowInInspector] [ReadOnly] private Button m_Button;

    [Button]
    public void SetRefs()
    {
        // The lookup runs only when no Button is set, so a reference assigned in the inspector is
        // kept.
        if (m_Button == null) m_Button = GetComponent<Button>();
    }

    protected override void Init()
    {
        SetRefs();
    }

    protected override void Late_OnEnable()
    {
        if (m_Button != null) m_Button.onClick.AddListener(onPurchaseClicked);
    }

    protected override void Late_OnDisable()
    {
        // Removing on disable mirrors the add on enable, so re-enabling does not stack duplicate
        // listeners.
        if (m_Button != null) m_Button.onClick.RemoveListener(onPurchaseClicked);
    }

    private void onPurchaseClicked()
    {
        iAPManager.SetIsRestore(IsRestore);
    }

    private void Reset()
    {
        SetRefs();
    }
}
