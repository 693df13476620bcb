/*
 * Unity singleton that runs HTTP GET and POST through WWW on coroutines, calling back true with
 * the response text on success or false with the error text otherwise. Get and Post both use the
 * shared instance, which is found in the scene or created on first use and kept across scene
 * loads.
 */
using UnityEngine;
using System.Collections;
using System;

public class WebRequest : MonoBehaviour {

	private static WebRequest m_Instance = null;

	public static WebRequest Instance
	{
		get
		{
			if( m_Instance == null )
			{
				m_Instance = ( WebRequest )FindObjectOfType( typeof(WebRequest) );

				if( m_Instance == null )
				{
					m_Instance = new GameObject( "WebRequest" ).AddComponent<WebRequest>();
				}

				// Runs only when the instance is first resolved.
				DontDestroyOnLoad( m_Instance.gameObject );
			}

			return m_Instance;
		}
	}

	public static Coroutine Get( string aURL,  Action<bool, string> aCallback )
	{
		return Instance.StartCoroutine( _GetRequest( aURL, aCallback ) );
	}

	public static Coroutine Post( string aURL, WWWForm aForm, Action<bool, string> aCallback )
	{
		return Instance.StartCoroutine( _PostRequest( aURL, aForm, aCallback ) );
	}

	private static IEnumerator _GetRequest( string aURL, Action<bool, string> aCallback )
	{
		WWW request = new WWW( aURL );

		// Suspends the coroutine until the request finishes.
		yield return request;

		// A null or empty error counts as success; with a null callback the outcome is dropped.
		if( string.IsNullOrEmpty( request.error ) )
		{
			if( aCallback != null )
			{
				aCallback( true, request.text );
			}
		}
		else
		{
			if( aCallback != null )
			{
				aCallback( false, request.error );
			}
		}
	}

	private static IEnumerator _PostRequest( string aURL, WWWForm aForm, Action<bool, string> aCallback )
	{
		WWW request = new WWW( aURL, aForm );

		yield return request;

		if( string.IsNullOrEmpty( request.error ) )
		{
			if( aCallback != null )
			{
				aCallback( true, request.text );
			}
		}
		else
		{
			if( aCallback != null )
			{
				aCallback( false, request.error );
			}
		}
	}
}
