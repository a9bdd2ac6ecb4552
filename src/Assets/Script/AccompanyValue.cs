/*
 * Pairs a general's position with a retainer type as one plain value.
 */
using ixteTro;

public class AccompanyValue {
    public GeneralPosition _position;
    public RetainerType _type;
}
