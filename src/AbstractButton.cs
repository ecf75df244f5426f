using UnityEngine;



/// <summary>
/// Base for on-screen buttons: holds the virtual button and its screen rect. Subclasses poll input
/// in Update.
/// </summary>
public abstract class AbstractButton
{
    #region Fields

    protected CrossPlatformInput.VirtualButton m_Button;
    protected Rect m_Rect;

    #endregion

    /// <summary>
    /// Configures the button.
    /// </summary>
    /// <param name="name">Name.</param>
    /// <param name="pairwithinputmanager">If set to <c>true</c> pairwithinputmanager.</param>
    /// <param name="rect">Rect.</param>
    public void Enable(string name, bool pairwithinputmanager, Rect rect)
    {
        // Creates a new virtual button each time Enable is called.
        m_Button = new CrossPlatformInput.VirtualButton(name, pairwithinputmanager);
        m_Rect = rect;
    }


    /// <summary>
    /// Removes the button.
    /// </summary>
    public void Disable()
    {
        // Calling Disable before Enable throws, because m_Button is still null.
        m_Button.Remove();
    }


    /// <summary>
    /// Update this instance.
    /// </summary>
    public abstract void Update(); 
}
