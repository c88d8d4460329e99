using UnityEngine;
using miyasuku;

/// <summary>
/// Exceptions from probing or opening the box are dropped, so the scene still starts without it.
/// </summary>
public class SwitchBoxUsage : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        try
        {
            if (SwitchBox.Instance.IsConnected())
            {
                SwitchBox.Instance.Open();
            }
        }
        catch (System.Exception)
        {
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (SwitchBox.Instance.IsOpened)
        {
            // Setting on then off each frame pulses the output while the box is open.
            SwitchBox.Instance.SetOutputSwitchState(true);
            SwitchBox.Instance.SetOutputSwitchState(false);
        }
    }

    void OnDestroy()
    {
        SwitchBox.Instance.Close();
    }
}
