/*
 * Handler signature for network events carrying a CSEventArgs payload.
 */
namespace NorlaRia.TcpIP
{
    public delegate void CSNetEvent( object sender , CSEventArgs e );
}
