/*
 * Exception for failed transfers to the EGAIS UTM, carrying a curl-style error code. The code
 * constructor builds its message from the code's integer value and the readable text from
 * GetCurlErrorText. The string constructor keeps the caller's message, such as the decode errors
 * raised while reading UTM replies, and stores CURLE_OK. ErrorCode exposes whichever code was
 * stored.
 */
using System;
using DraneRex.Core;

namespace DraneRex.Egais
{
	// Summary:
	//     Ошибка при работе с пересылкой данных в УТМ ЕГАИС.
	[Serializable]
	internal class EgaisTransferException : BaseException
	{
		/// <summary>
		/// Set only in constructors; the parameterless constructor leaves it at the enum's default
		/// value.
		/// </summary>
		private readonly CURLcode _errorCode;

		#region Конструкторы

		//
		// Summary:
		//     Конструктор класса.
		public EgaisTransferException()
		{
		}

		//
		// Summary:
		//     Конструктор класса.
		//
		// Parameters:
		//   errorCode:
		//     Код ошибки
		public EgaisTransferException(CURLcode errorCode)
			: base(string.Concat("Ошибка связи с УТМ ЕГАИС [", ((int)errorCode).ToString(), "]: ", GetCurlErrorText(errorCode)))
		{
			// Example: for CURLE_COULDNT_CONNECT the message is the Russian prefix, the code's
			// integer value in brackets, then "couldn't connect to server".
			_errorCode = errorCode;
		}
		//
		// Summary:
		//     Конструктор класса.
		//
		// Parameters:
		//   message:
		//     Текст ошибки.
		public EgaisTransferException(string message)
			: base(message)
		{
			// A message-only exception therefore reports CURLE_OK as its code, so a caller can't
			// tell it from a real transport code by ErrorCode alone.
			_errorCode = CURLcode.CURLE_OK;
		}

		#endregion

		#region Открытые свойства

		//
		// Summary:
		//     Код ошибки.
		public CURLcode ErrorCode { get { return _errorCode; } }

		#endregion

		#region Закрытые инструменты класса

		//
		// Summary:
		//     Возвращает описание ошибки по коду.
		private static string GetCurlErrorText(CURLcode errorCode)
		{
			// Pure lookup with no state: each listed code returns a fixed English text.
			switch (errorCode)
			{
				// CURLE_OK still gets a text, so a message built from it reads "no error".
				case CURLcode.CURLE_OK:
					return "no error";
				// The text lists the native modules that must be present.
				case CURLcode.CURLE_DLL_NOT_FOUND:
					return "not found DLL module (libcurl.dll, libeay32.dll, libidn-11.dll, librtmp.dll, libssh2.dll, ssleay32.dll, zlib1.dll)";
				case CURLcode.CURLE_UNSUPPORTED_PROTOCOL:
					return "unsupported protocol";
				case CURLcode.CURLE_FAILED_INIT:
					return "failed init";
				case CURLcode.CURLE_URL_MALFORMAT:
					return "URL using bad/illegal format or missing URL";
				// URL_MALFORMAT_USER, MALFORMAT_USER, BAD_CALLING_ORDER, BAD_PASSWORD_ENTERED,
				// OBSOLETE and LAST all share "unknown error"; only the bracketed number in the
				// message tells them apart.
				case CURLcode.CURLE_URL_MALFORMAT_USER:
					return "unknown error";
				case CURLcode.CURLE_COULDNT_RESOLVE_PROXY:
					return "couldnt resolve proxy name";
				case CURLcode.CURLE_COULDNT_RESOLVE_HOST:
					return "couldnt resolve host name";
				case CURLcode.CURLE_COULDNT_CONNECT:
					return "couldn't connect to server";
				case CURLcode.CURLE_FTP_WEIRD_SERVER_REPLY:
					return "FTP: weird server reply";
				case CURLcode.CURLE_FTP_ACCESS_DENIED:
					return "FTP: access denied";
				case CURLcode.CURLE_FTP_USER_PASSWORD_INCORRECT:
					return "FTP: user and/or password incorrect";
				case CURLcode.CURLE_FTP_WEIRD_PASS_REPLY:
					return "FTP: unknown PASS reply";
				case CURLcode.CURLE_FTP_WEIRD_USER_REPLY:
					return "FTP: unknown USER reply";
				case CURLcode.CURLE_FTP_WEIRD_PASV_REPLY:
					return "FTP: unknown PASV reply";
				case CURLcode.CURLE_FTP_WEIRD_227_FORMAT:
					return "FTP: unknown 227 response format";
				case CURLcode.CURLE_FTP_CANT_GET_HOST:
					return "FTP: can't figure out the host in the PASV response";
				case CURLcode.CURLE_FTP_CANT_RECONNECT:
					return "FTP: can't connect to server the response code is unknown";
				case CURLcode.CURLE_FTP_COULDNT_SET_BINARY:
					return "FTP: couldn't set binary mode";
				case CURLcode.CURLE_PARTIAL_FILE:
					return "Transferred a partial file";
				case CURLcode.CURLE_FTP_COULDNT_RETR_FILE:
					return "FTP: couldn't retrieve (RETR failed) the specified file";
				case CURLcode.CURLE_FTP_WRITE_ERROR:
					return "FTP: the post-transfer acknowledge response was not OK";
				case CURLcode.CURLE_FTP_QUOTE_ERROR:
					return "FTP: a quote command returned error";
				// The HTTP status itself is not part of this text.
				case CURLcode.CURLE_HTTP_RETURNED_ERROR:
					return "HTTP response code said error";
				case CURLcode.CURLE_WRITE_ERROR:
					return "failed writing received data to disk/application";
				case CURLcode.CURLE_MALFORMAT_USER:
					return "unknown error";
				case CURLcode.CURLE_FTP_COULDNT_STOR_FILE:
					return "failed FTP upload (the STOR command)";
				case CURLcode.CURLE_READ_ERROR:
					return "failed to open/read local data from file/application";
				case CURLcode.CURLE_OUT_OF_MEMORY:
					return "out of memory";
				// OPERATION_TIMEOUTED and EXTERNAL_TIMEOUT share this text, so only the bracketed
				// number tells them apart.
				case CURLcode.CURLE_OPERATION_TIMEOUTED:
					return "a timeout was reached";
				case CURLcode.CURLE_FTP_COULDNT_SET_ASCII:
					return "FTP could not set ASCII mode (TYPE A)";
				case CURLcode.CURLE_FTP_PORT_FAILED:
					return "FTP command PORT failed";
				case CURLcode.CURLE_FTP_COULDNT_USE_REST:
					return "FTP command REST failed";
				case CURLcode.CURLE_FTP_COULDNT_GET_SIZE:
					return "FTP command SIZE failed";
				case CURLcode.CURLE_HTTP_RANGE_ERROR:
					return "a range was requested but the server did not deliver it";
				case CURLcode.CURLE_HTTP_POST_ERROR:
					return "internal problem setting up the POST";
				case CURLcode.CURLE_SSL_CONNECT_ERROR:
					return "SSL connect error";
				case CURLcode.CURLE_BAD_DOWNLOAD_RESUME:
					return "couldn't resume download";
				case CURLcode.CURLE_FILE_COULDNT_READ_FILE:
					return "couldn't read a file";
				case CURLcode.CURLE_LDAP_CANNOT_BIND:
					return "LDAP: cannot bind";
				case CURLcode.CURLE_LDAP_SEARCH_FAILED:
					return "LDAP: search failed";
				case CURLcode.CURLE_LIBRARY_NOT_FOUND:
					return "a required shared library was not found";
				case CURLcode.CURLE_FUNCTION_NOT_FOUND:
					return "a required function in the shared library was not found";
				case CURLcode.CURLE_ABORTED_BY_CALLBACK:
					return "the operation was aborted by an application callback";
				case CURLcode.CURLE_BAD_FUNCTION_ARGUMENT:
					return "a libcurl function was given a bad argument";
				case CURLcode.CURLE_BAD_CALLING_ORDER:
					return "unknown error";
				case CURLcode.CURLE_INTERFACE_FAILED:
					return "failed binding local connection end";
				case CURLcode.CURLE_BAD_PASSWORD_ENTERED:
					return "unknown error";
				case CURLcode.CURLE_TOO_MANY_REDIRECTS:
					return "number of redirects hit maximum amount";
				case CURLcode.CURLE_UNKNOWN_TELNET_OPTION:
					return "User specified an unknown option";
				case CURLcode.CURLE_TELNET_OPTION_SYNTAX:
					return "Malformed telnet option";
				case CURLcode.CURLE_OBSOLETE:
					return "unknown error";
				case CURLcode.CURLE_SSL_PEER_CERTIFICATE:
					return "SSL peer certificate was not ok";
				case CURLcode.CURLE_GOT_NOTHING:
					return "server returned nothing (no headers, no data)";
				case CURLcode.CURLE_SSL_ENGINE_NOTFOUND:
					return "SSL crypto engine not found";
				case CURLcode.CURLE_SSL_ENGINE_SETFAILED:
					return "can not set SSL crypto engine as default";
				case CURLcode.CURLE_SEND_ERROR:
					return "failed sending data to the peer";
				case CURLcode.CURLE_RECV_ERROR:
					return "failure when receiving data from the peer";
				case CURLcode.CURLE_SHARE_IN_USE:
					return "share is already in use";
				case CURLcode.CURLE_SSL_CERTPROBLEM:
					return "problem with the local SSL certificate";
				case CURLcode.CURLE_SSL_CIPHER:
					return "couldn't use specified SSL cipher";
				case CURLcode.CURLE_SSL_CACERT:
					return "problem with the SSL CA cert (path? access rights?)";
				case CURLcode.CURLE_BAD_CONTENT_ENCODING:
					return "Unrecognized HTTP Content-Encoding";
				case CURLcode.CURLE_LDAP_INVALID_URL:
					return "Invalid LDAP URL";
				case CURLcode.CURLE_FILESIZE_EXCEEDED:
					return "Maximum file size exceeded";
				case CURLcode.CURLE_FTP_SSL_FAILED:
					return "Requested FTP SSL level failed";
				case CURLcode.CURLE_SEND_FAIL_REWIND:
					return "Send failed since rewinding of the data stream failed";
				case CURLcode.CURLE_SSL_ENGINE_INITFAILED:
					return "failed to initialise SSL crypto engine";
				case CURLcode.CURLE_LAST:
					return "unknown error";
				case CURLcode.CURLE_EXTERNAL_TIMEOUT:
					return "a timeout was reached";
			}
			// Any value not listed, such as an integer cast to CURLcode with no case here, falls
			// through to this text; the message still shows its number.
			return "unspecified error";
		}

		#endregion
	}
}
