/// <summary>
/// Burger parts: the two buns, then the five fillings (2 to 6) that an order is drawn from.
/// </summary>
public enum Ingr
{
    BulkaDno,
    BulkaTopchik,
    Meat,
    Cheese,
    Onion,
    Tomato,
    Salat
}
