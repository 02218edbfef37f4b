namespace MyModel.Enum{
/// <summary>
/// Named slots of AppData.sysSave_.ints.
/// </summary>
public enum SysPropies{
	// Currency: 0 yen, 1 dollar. SubForm also reads it as sysSave_.ints[14].
	UsdConvertRate = 14,
}
}
