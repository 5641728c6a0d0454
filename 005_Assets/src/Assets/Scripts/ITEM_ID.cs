/// <summary>
/// Extension that gives a character grade's sprite name: "class_" followed by the enum value's
/// name.
/// </summary>
public static class CHAR_GRADE_METHOD {
    public static string GetSpriteName(this CHAR_GRADE grade) {
        return "class_" + grade.ToString();
    }
}
