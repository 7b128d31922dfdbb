/*
 * Sends HTTP requests through BestHTTP to a protobuf API. Get, Get_withBody, Put and Post build a
 * request, attach protobuf content headers and a bearer token, and pass it to the WaitForRequest
 * coroutine. That coroutine polls until the request ends, disposes it, and sends either the
 * decoded body to callback or the error text to errorCallback. It can also show and hide the
 * loading panel around the call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using ProtoBuf;
using Log_ProtoBuf_Data;
using BestHTTP;

public class JsonWWWHelper : MonoBehaviour
{
	private UTF8Encoding encoding = new UTF8Encoding();
	private List<Coroutine> requestList = new List<Coroutine>();

	/// <summary>
	/// Adds no headers or token. Since T is string, callback receives the raw response text, and
	/// failures are dropped because there is no error callback.
	/// </summary>
	public void Get(string url, Action<string> callback)
	{
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Get);
		StartCoroutine(WaitForRequest<string>(request, callback, null));
	}

	public void Get<T>(string url, string token, Action<T> callback, Action<string> errorCallback = null, bool bLoading = true, bool gzip = false)
	{
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Get);

		request.AddHeader("content-type", "application/x-protobuf");
		request.AddHeader("accept", "application/x-protobuf");
		request.AddHeader("authorization", "Bearer " + token);
		if (gzip)
			request.AddHeader("accept-encoding", "gzip");

		StartCoroutine(WaitForRequest<T>(request, callback, errorCallback, bLoading));
	}

	/// <summary>
	/// A GET that still carries a protobuf body when data is non-null.
	/// </summary>
	public void Get_withBody<T>(string url, string token, object data, Action<T> callback, Action<string> errorCallback = null, bool bLoading = true, bool gzip = false)
	{
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Get);

		if (data != null)
		{
			byte[] protodata = LogProtocol.serializeProtoObject(data);
			request.RawData = protodata;
		}

		request.AddHeader("content-type", "application/x-protobuf");
		request.AddHeader("accept", "application/x-protobuf");
		request.AddHeader("authorization", "Bearer " + token);
		if (gzip)
			request.AddHeader("accept-encoding", "gzip");

		StartCoroutine(WaitForRequest<T>(request, callback, errorCallback, bLoading));
	}

	/// <summary>
	/// Always serializes data, adds an X-HTTP-Method-Override header, always shows the loading
	/// panel, and has no gzip option.
	/// </summary>
	public void Put<T>(string url, string token, object data, Action<T> callback, Action<string> errorCallback = null)
	{
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Put);

		byte[] protodata = LogProtocol.serializeProtoObject(data);
		request.RawData = protodata;

		request.AddHeader("content-type", "application/x-protobuf");
		request.AddHeader("accept", "application/x-protobuf");
		request.AddHeader("authorization", "Bearer " + token);
		request.AddHeader("X-HTTP-Method-Override", "PUT");

		StartCoroutine(WaitForRequest<T>(request, callback, errorCallback));
	}

	public void Post<T>(string url, string token, object data, Action<T> callback, Action<string> errorCallback = null, bool bLoading = true, bool gzip = false)
	{
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post);

		if (data != null)
		{
			byte[] protodata = LogProtocol.serializeProtoObject(data);
			request.RawData = protodata;
		}

		request.AddHeader("content-type", "application/x-protobuf");
		request.AddHeader("accept", "application/x-protobuf");
		request.AddHeader("authorization", "Bearer " + token);
		if (gzip)
			request.AddHeader("accept-encoding", "gzip");

		StartCoroutine(WaitForRequest<T>(request, callback, errorCallback, bLoading));
	}

	/// <summary>
	/// Polls every 0.1 s. The loop exits at Finished or any later state, such as error, abort or
	/// timeout, which the else branch below handles.
	/// </summary>
	IEnumerator WaitForRequest<T>(HTTPRequest request, Action<T> callback, Action<string> errorCallback = null, bool bLoading = true)
	{
		if(bLoading)
			Singleton<LoadingPanel>.instance.ShowPanel();

		request.UseAlternateSSL = true;
		request.Send();

		while (request.State < HTTPRequestStates.Finished)
		{
			yield return new WaitForSeconds(0.1f);
		}

		if (request.State == HTTPRequestStates.Finished)
		{
			// A finished request with an unsuccessful status sends the response text to
			// errorCallback; if reading it throws, "Failed" is sent instead.
			if (!request.Response.IsSuccess)
			{
				try
				{
					if (errorCallback != null)
						errorCallback.DynamicInvoke(request.Response.DataAsText);
				}
				catch (Exception)
				{
					if (errorCallback != null)
						errorCallback.DynamicInvoke("Failed");
				}
			}
			else
			{
				try
				{
					// A string T gets the raw text. Any other T is protobuf-deserialized.
					// Exceptions from decoding or from the callback are only printed, and
					// errorCallback is not called.
					if (typeof(T) == typeof(string))
						callback.DynamicInvoke(request.Response.DataAsText);
					else
						callback(LogProtocol.deserializeProtoObject<T>(request.Response.Data));
				}
				catch (Exception ex)
				{
					print(ex);
				}
			}
		}
		else
		{
			// For error, abort or timeout states, reading the response text can throw, for example
			// when there is no response, and errorCallback then gets "Failed".
			try
			{
				if (errorCallback != null)
					errorCallback.DynamicInvoke(request.Response.DataAsText);
			}
			catch (Exception)
			{
				if (errorCallback != null)
					errorCallback.DynamicInvoke("Failed");
			}
		}
		
		request.Dispose();

		// The panel is hidden only when bLoading was set, matching the ShowPanel call at the
		// start.
		if (bLoading)
			Singleton<LoadingPanel>.instance.HidePanel();
	}

	void ResponseGameQuit()
	{
		Application.Quit();
	}
}
