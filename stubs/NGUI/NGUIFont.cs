// Stand-in for the UI toolkit's bitmap font: only its native size.
public class NGUIFont
{
    public int size = 32;
}
