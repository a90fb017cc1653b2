/*
 * Defines a MonoBehaviour whose Start and Update have empty bodies.
 */
using UnityEngine;
using System.Net.Sockets;
using LitJson;
using Proto;
using Game;
using Core;

public class PacketCrypto : MonoBehaviour
{
	void Start ()
	{
	}

	void Update ()
	{
	}
}
