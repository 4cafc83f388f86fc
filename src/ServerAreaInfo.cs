/*
 * Holds a server name and a label reference, both set through serialized fields, with no behaviour
 * of its own.
 */
using UnityEngine;

public class ServerAreaInfo : MonoBehaviour {

	public UILabel serverNameLabel;
	
	public string serverName;



}
