namespace MyModel.Enum{
/// <summary>
/// Named slots of AppData.sysSave_.ints.
/// </summary>
public enum SysPropies{
	// Currency: 0 yen, 1 dollar. Read as sysSave_.ints[(int)SysPropies.UsdConvertRate].
	UsdConvertRate = 14,
}
}
