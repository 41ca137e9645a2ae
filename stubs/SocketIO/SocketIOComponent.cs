// Replaces the Unity Socket.IO client asset: SocketIOComponent hands on to the NuGet client
// SocketIOClient, and hands received events to the On handlers in its Update, on the game's thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using UnityEngine;

namespace SocketIO
{
	public class SocketIOEvent
	{
		public string name;
		public JSONObject data;

		public SocketIOEvent (string name, JSONObject data)
		{
			this.name = name;
			this.data = data;
		}
	}

	public class SocketIOComponent : MonoBehaviour
	{
		public string url;

		SocketIOClient.SocketIO client;
		Task sending;
		ConcurrentQueue<SocketIOEvent> received = new ConcurrentQueue<SocketIOEvent> ();
		Dictionary<string, List<Action<SocketIOEvent>>> handlers = new Dictionary<string, List<Action<SocketIOEvent>>> ();

		// Connects when it wakes; emits wait for the connection and go out in order.
		void Awake ()
		{
			client = new SocketIOClient.SocketIO (new Uri (url));
			client.OnAny ((name, ctx) => {
				// RawText is the event's JSON array: its name, then its data if it has any.
				JsonNode data = JsonNode.Parse (ctx.RawText).AsArray ().Count > 1 ? ctx.GetValue<JsonNode> (0) : null;
				received.Enqueue (new SocketIOEvent (name, new JSONObject (data)));
				return Task.CompletedTask;
			});
			sending = client.ConnectAsync ();
			sending.ContinueWith (t => Console.Error.WriteLine ("socket " + url + ": " + t.Exception.InnerException.Message), TaskContinuationOptions.OnlyOnFaulted);
		}

		void Update ()
		{
			SocketIOEvent e;
			while (received.TryDequeue (out e)) {
				if (handlers.ContainsKey (e.name)) {
					foreach (Action<SocketIOEvent> handler in handlers [e.name]) {
						handler (e);
					}
				}
			}
		}

		void OnDestroy ()
		{
			client.DisconnectAsync ();
		}

		public void On (string ev, Action<SocketIOEvent> callback)
		{
			if (!handlers.ContainsKey (ev)) {
				handlers [ev] = new List<Action<SocketIOEvent>> ();
			}
			handlers [ev].Add (callback);
		}

		public void Emit (string ev)
		{
			Send (ev, new object[0]);
		}

		public void Emit (string ev, JSONObject data)
		{
			Send (ev, new object[] { data.node });
		}

		void Send (string ev, object[] data)
		{
			Task before = sending;
			sending = Task.Run (async () => {
				await before;
				await client.EmitAsync (ev, data);
			});
		}
	}
}
