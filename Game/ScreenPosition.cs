/// <summary>
/// Nine screen anchors, three per row, from top to bottom.
/// </summary>
public enum ScreenPosition { UpperLeft, UpperMiddle, UpperRight, Left, Middle, Right, LowerLeft, LowerMiddle, LowerRight }
