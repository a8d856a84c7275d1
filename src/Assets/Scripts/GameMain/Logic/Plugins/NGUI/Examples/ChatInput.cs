using UnityEngine;

/// <summary>
/// Very basic chat input field script. Attach to a panel containing ChatInput and UITextList.
/// </summary>

[RequireComponent(typeof(UIInput))]
[AddComponentMenu("NGUI/Examples/Chat Input")]
public class ChatInput : MonoBehaviour
{
    public UITextList textList;

    public bool fillWithDummyData = false;

    UIInput mInput;

    void Start()
    {
        mInput = GetComponent<UIInput>();
        // One line only, so a long message scrolls within the field instead of wrapping.
        mInput.label.maxLineCount = 1;

        if (fillWithDummyData && textList != null)
        {
        }
    }

    // Submit value.
    public void OnSubmit()
    {
        if (textList != null)
        {
            // Markup is stripped before the empty check, so a value made only of symbols is
            // dropped and the field keeps its text.
            string text = NGUIText.StripSymbols(mInput.value);

            if (!string.IsNullOrEmpty(text))
            {
                textList.Add(text);
                mInput.value = "";
                mInput.isSelected = false;
            }
        }
    }
}
