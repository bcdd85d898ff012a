using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace conAppTcpServer
{
    class csServer
    {
    static void Main(string[] args)
    {

        try
        {

            // ipaddress clase para trabajar con direcciones en protocolo de internet.
            IPAddress localAddr = IPAddress.Parse("127.0.0.1");

            // iniciar tcp listener en el puerto 8001 cimo servidor 
            TcpListener tcpListener = new TcpListener(localAddr, 8001);
            //Iniciar tcp Listener
            tcpListener.Start();
            //Imrpmir en consola 
            Console.WriteLine("El servidor corre el puerto del {0}...", 8001);
            // endpoint es el punto en el que un socket se puede conectar con la maquina que corre el servidor.
            Console.WriteLine("El punto local es :{0}", tcpListener.LocalEndpoint);
            //Esperar conexion 
            Console.WriteLine("Esperar que se conecte.....");
            TcpClient client = tcpListener.AcceptTcpClient();

            Console.WriteLine("Conectado aceptado desde {0}", client.Client.RemoteEndPoint);
            // One Read returns at most 100 bytes and only what has arrived so far, so a longer
            // message can be split across several reads and printed as separate pieces, each one
            // answered with its own receipt.
            Byte[] buffer = new Byte[100];
            string data;
            //tcpclient esta conectado la maquina que esta comunicando con el servidor 
            using(NetworkStream stream = client.GetStream())
            {
                // The loop ends only when Read returns 0, meaning the client closed its side;
                // until then the single accepted client is served and no other connection is
                // accepted.
                int i;
                

                // lee del cliente tcp 
                while ((i = stream.Read(buffer, 0, buffer.Length)) != 0 )
                {

                    //lanza mensaje que todo esta trabajando bien
                    Console.WriteLine("Recibido...");

                    //Codifica y decodifica el binario en archivo ASCII de 7 bits
                    data = Encoding.ASCII.GetString(buffer, 0, i);

                    //mostrar the data recibida desde el cliente
                    Console.WriteLine(data);

                    //Crea objeto de codificacion asci
                    ASCIIEncoding asen = new ASCIIEncoding();

                    //pasar la variable al cliente 
                    stream.Write(asen.GetBytes("Se han recibido desde el servidor ."), 0, (asen.GetBytes("Se han recibido desde el servidor .").Length));
                    Console.WriteLine("\n Enviado sastifecho");


                }

                // The listener is stopped only after the client disconnects normally; if an
                // exception is thrown, the catch prints only the stack trace and skips this
                // cleanup.
                client.Close();
                tcpListener.Stop();

            }
        }
        catch(Exception e)
        {
            //lanza el mensaje de error 
            Console.WriteLine("Error..... " + e.StackTrace);
        }
    }
    }
}
