/// <summary>
/// Holds the message speed choices that ConfigRoot.speedState stores.
/// </summary>
public class Button_MessageSpeed {

	public enum MessageSpeed {
	}
}
