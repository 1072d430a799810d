// Replacement for NGUI 2.x written for this project: stands in for NGUI's UITexture, a widget showing
// a whole texture. Only its widget state is kept; nothing is drawn.
public class UITexture : UIWidget
{
}
