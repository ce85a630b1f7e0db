/*
 * Sends a request and returns the response body as a string, either by POST with an ASCII body or
 * by GET with the data appended after a question mark. Both methods set a 10-second timeout, turn
 * off keep-alive, read the body as UTF-8 in 256-character chunks, and treat a status other than
 * 200 that arrives without an exception as ErrorReceivingHTTPResponse. Statuses that
 * HttpWebRequest raises as exceptions, such as 404 or 500, and other failures like timeouts are
 * wrapped as PostOperationFailed. The project's own exceptions pass through unchanged.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace PictureItPostageDesigner
{
    public class WebHelper
    {
        public static string DoHttpPost(string url, string data, string contentType)
        {
            HttpWebRequest  httpWebRequest;
            HttpWebResponse httpWebResponse = null;
            byte[]          encodedData;
            string          result          = null;

            try
            {
                // Send the data in the specified format (SOAP, REST, query)
                httpWebRequest = (HttpWebRequest) HttpWebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = contentType;
                httpWebRequest.KeepAlive = false;

                // ASCII encoding turns any non-ASCII character into a question mark; ContentLength
                // must equal the byte count written next.
                encodedData = Encoding.ASCII.GetBytes(data);
                httpWebRequest.ContentLength = encodedData.Length;

                using (Stream requestStream = httpWebRequest.GetRequestStream())
                {
                    requestStream.Write(encodedData, 0, encodedData.Length);
                }

                // Set after the body is sent, so it limits the wait in GetResponse.
                httpWebRequest.Timeout = 10000;
                httpWebResponse = (HttpWebResponse) httpWebRequest.GetResponse();

                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    char[]   charReadBuffer    = new char[256];

                    Stream         responseStream = httpWebResponse.GetResponseStream();
                    Encoding       encoding       = Encoding.GetEncoding("utf-8");
                    StreamReader   streamReader   = new StreamReader(responseStream, encoding);

                    int readBytes = streamReader.Read(charReadBuffer, 0, charReadBuffer.Length);
                    // Starting from an empty string means a 200 reply with no body returns ""
                    // instead of null.
                    result = string.Empty;

                    while (readBytes > 0)
                    {
                        result += new string(charReadBuffer, 0, readBytes);
                        readBytes = streamReader.Read(charReadBuffer, 0, charReadBuffer.Length);
                    }
                }
                else
                {
                    throw new PictureItPostageDesignerException(ErrorCode.ErrorReceivingHTTPResponse, httpWebResponse.StatusCode.ToString());
                }
            }
            catch (PictureItPostageDesignerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PictureItPostageDesignerException(ErrorCode.PostOperationFailed, ex);
            }
            finally
            {
                // Close the HttpWebResponse object to shut down the stream decompression.
                if (httpWebResponse != null) httpWebResponse.Close();
            }            
            
            return result;
        }

        /// <summary>
        /// Uses the same reading, status check and error wrapping as DoHttpPost, but sends no body.
        /// </summary>
        public static string DoHttpGet(string url, string data, string contentType)
        {
            HttpWebRequest  httpWebRequest;
            HttpWebResponse httpWebResponse = null;
            string          result          = null;

            // data is appended as given, so it must already be an encoded query string; empty data
            // still leaves a trailing question mark.
            url = url + "?" + data;

            try
            {
                // Send the data in the specified format (SOAP, REST, query)
                httpWebRequest = (HttpWebRequest) HttpWebRequest.Create(url);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = contentType;
                httpWebRequest.KeepAlive = false;

                httpWebRequest.Timeout = 10000;
                httpWebResponse = (HttpWebResponse) httpWebRequest.GetResponse();

                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    char[]   charReadBuffer    = new char[256];

                    Stream         responseStream = httpWebResponse.GetResponseStream();
                    Encoding       encoding       = Encoding.GetEncoding("utf-8");
                    StreamReader   streamReader   = new StreamReader(responseStream, encoding);

                    int readBytes = streamReader.Read(charReadBuffer, 0, charReadBuffer.Length);
                    result = string.Empty;

                    while (readBytes > 0)
                    {
                        result += new string(charReadBuffer, 0, readBytes);
                        readBytes = streamReader.Read(charReadBuffer, 0, charReadBuffer.Length);
                    }
                }
                else
                {
                    throw new PictureItPostageDesignerException(ErrorCode.ErrorReceivingHTTPResponse, httpWebResponse.StatusCode.ToString());
                }
            }
            catch (PictureItPostageDesignerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PictureItPostageDesignerException(ErrorCode.PostOperationFailed, ex);
            }
            finally
            {
                // Close the HttpWebResponse object to shut down the stream decompression.
                if (httpWebResponse != null) httpWebResponse.Close();
            }
            
            return result;
        }
    }
}
