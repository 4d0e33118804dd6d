//changes a need when its event happens
public class BuffEventMod
{
    public PlayerNeeds.Event eventName;
    public CollectableInfo.Name need;
    public int amount;
}
