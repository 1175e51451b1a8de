// Stand-in for the UI toolkit's atlas sprite: keeps the sprite name and colour.
public class NGUISprite : NGUIWidget
{
    public string spriteName;
}
