/*
 * Sends Unity Analytics custom events whose names are prefixed by GetName. Events go out on
 * request through Send and SendMessage, and automatically for error, exception and assert log
 * messages. The log hook is attached in OnInitialize and detached in OnUninitialize, so error
 * reporting runs only while the manager is initialized.
 */
using System.Collections.Generic;
using ALDERIX.Core.Manager;
using UnityEngine;

namespace Fog.Model.Analytics
{
	public sealed class AnalyticsManager : ManagerElement<AnalyticsManagerDescription>
	{
		public AnalyticsManager(IManager manager, AnalyticsManagerDescription description) : base(manager, description)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			
			Application.logMessageReceived += OnApplicationLogMessageReceived;
		}

		protected override void OnUninitialize()
		{
			base.OnUninitialize();
			
			Application.logMessageReceived -= OnApplicationLogMessageReceived;
		}

		public void SendMessage(string name, string message)
		{
			Send(name, new Dictionary<string, object>
			{
				{ "message", message }
			});
		}
		
		public void Send(string name, Dictionary<string, object> data)
		{
			UnityEngine.Analytics.Analytics.CustomEvent(GetName(name), data);
		}
		
		private void OnApplicationLogMessageReceived(string condition, string stacktrace, LogType type)
		{
			switch (type)
			{
				case LogType.Error:
				case LogType.Exception:
				case LogType.Assert:
					UnityEngine.Analytics.Analytics.CustomEvent(GetName("error"), new Dictionary<string, object>
					{
						{ "condition", condition },
						{ "stacktrace", GetStacktraceLine(stacktrace) },
						{ "version", Application.version },
						{ "platform", Application.platform }
					});
					
					break;
			}
		}

		/// <summary>
		/// Keeps only the text before the first newline of the stack trace, or the whole trace when
		/// it has no newline.
		/// </summary>
		private string GetStacktraceLine(string stacktrace)
		{
			string[] lines = stacktrace.Split('\n');

			return lines.Length > 0 ? lines[0] : stacktrace;
		}

		/// <summary>
		/// Builds the event name from the inside out. For example, "Ad.Show" in a debug build
		/// inside the editor becomes "fog.Ad.Show", then "dev.fog.Ad.Show", then
		/// "editor.dev.fog.Ad.Show".
		/// </summary>
		private string GetName(string name)
		{
			name = $"fog.{name}";
			
			if (UnityEngine.Debug.isDebugBuild)
			{
				name = $"dev.{name}";
			}
			
			if (Application.isEditor)
			{
				name = $"editor.{name}";
			}

			return name;
		}
	}
}
