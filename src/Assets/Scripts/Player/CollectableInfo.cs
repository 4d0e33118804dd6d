public class CollectableInfo
{
    public enum Name { senity, stamina, fullnes, hearth }
}
