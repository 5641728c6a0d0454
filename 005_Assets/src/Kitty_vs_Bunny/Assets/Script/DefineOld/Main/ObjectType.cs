// Object types of the AI runners (BaseObject.TypeObj is an int).
public static class ObjectType
{
	public const int Type_AI_BROWN = (int)BaseObject.Obj_Type.OT_AI_Brown;
	public const int Type_AI_CONY = (int)BaseObject.Obj_Type.OT_AI_Cony;
	public const int Type_AI_JAMES = (int)BaseObject.Obj_Type.OT_AI_James;
	public const int Type_AI_MOON = (int)BaseObject.Obj_Type.OT_AI_Moon;
}
