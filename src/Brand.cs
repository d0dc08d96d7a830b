/// <summary>
/// The store account that the game is uploaded under; it picks the More apps page.
/// </summary>
public enum Brand {
	SolviTia,
	RALSAREL,
}
