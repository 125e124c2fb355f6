public class ModelObject : WorldObject
{
}
