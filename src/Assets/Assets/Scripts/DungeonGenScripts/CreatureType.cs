public class CreatureType
{
    public enum Type { }
}
