// Codes of the messages the runners of a party game send each other (PTUSERMESSAGE.nMessageCode).
public enum Chasing_Msg
{
	PTC_STR_READY = 1,
	PTC_STR_START = 2
}
