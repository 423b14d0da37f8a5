/*
 * Binds a UI Button's click to one method chosen by name from the methods a subclass returns in
 * EventMethods. Choosing a name in the dropdown, or enabling the object, looks the method up,
 * renames the GameObject and child Text after it, and swaps in a reflective click listener;
 * disabling removes it.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using Sirenix.Utilities;

public class ButtonBehaviour : SerializedMonoBehaviour
{
    [ValueDropdown("FunctionNames"), OnValueChanged("onButtonActionChanged") ]
    public string FunctionName;

    private Button m_Button;
    private Text m_Text;
    private UnityAction m_PrevButtonEvent;

    private ValueDropdownList<string> FunctionNames
    {
        get
        {
            ValueDropdownList<string> functions = new ValueDropdownList<string>();
            EventMethods.ForEach(method => functions.Add(method.Name));
            return functions;
        }
    }

    /// <summary>
    /// Subclasses override this with their interface's methods.
    /// </summary>
    protected virtual MethodInfo[] EventMethods { get; }

    private void Awake()
    {
        // Awake runs before OnEnable, so Button and Text are cached before onButtonActionChanged
        // uses them at runtime.
        OnValidate();
    }

    [Button("Simulate Click")]
    void Click()
    {
        m_Button.onClick.InvokeSafe();
    }

    void OnValidate()
    {
        // Cached once; GetComponentInChildren also checks this object itself.
        if (m_Button == null)
            m_Button = GetComponent<Button>();

        if (m_Text == null)
            m_Text = GetComponentInChildren<Text>();
    }

    private void OnEnable()
    {
        onButtonActionChanged();
    }

    private void OnDisable()
    {
        removeClickListener();
    }

    void removeClickListener()
    {
        if (m_PrevButtonEvent != null)
            m_Button.onClick.RemoveListener(m_PrevButtonEvent); //reset script
    }

    void onButtonActionChanged()
    {
        // Matching is by name only, so with overloads the first match wins.
        var method = EventMethods.FirstOrDefault(methodName => methodName.Name == FunctionName);

        if(method != null)
        { 
            var buttonActionText = method.Name;

            m_Text.text = buttonActionText;
            name = buttonActionText;
            // Dropping the previous listener first keeps repeated enables or changes from stacking
            // calls.
            removeClickListener();
            // Arguments are all left unset, so reflection passes null for references and false or
            // zero for value types.
            m_PrevButtonEvent = () => { method.Invoke(this, new object[method.GetParameters().Length]); };
            m_Button.onClick.AddListener(m_PrevButtonEvent); //Change Action
        }
        else
        {
            Debug.LogErrorFormat("ButtonBehaviour not set on GameObject: {0}", name);
        }
    }
}
