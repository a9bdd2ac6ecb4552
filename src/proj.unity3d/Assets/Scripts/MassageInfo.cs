/*
 * Pairs a notice message with the local time it was queued, for ordering.
 */
using ixteTro;

public class MassageInfo
{
	public MsgBody _msgBody;
	public System.DateTime _time;
}
