// Stand-in for the miyasuku switch box device: answers connected, keeps its states and counts the output's pulses.
namespace miyasuku
{
    public class SwitchBox
    {
        public static SwitchBox Instance { get; } = new SwitchBox();
        public bool IsOpened { get; private set; }
        public bool OutputState { get; private set; }
        // Times the output was switched on
        public int OnCount { get; private set; }

        public bool IsConnected() => true;
        public void Open() => IsOpened = true;
        public void Close() => IsOpened = false;

        public void SetOutputSwitchState(bool state)
        {
            if (state) OnCount++;
            OutputState = state;
        }
    }
}
