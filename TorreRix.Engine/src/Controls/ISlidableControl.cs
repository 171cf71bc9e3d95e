namespace TorreRix.Engine
{
	/// <summary>
	/// Marks a control that scrolls its own content (list boxes, web page, pdf ...). A container
	/// holding such a control does not scroll itself (see ContainsSlidableControl).
	/// </summary>
	public interface ISlidableControl
	{
	}
}
