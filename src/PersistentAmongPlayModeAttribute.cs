using System;

/// <summary>
/// プレイモードをまたいで保持されるもの
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class PersistentAmongPlayModeAttribute : Attribute
{
	
};
