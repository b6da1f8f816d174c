/// <summary>
/// The name the request constructors use for the protocol numbers (ptcl = (int)PROTOCOL.X): eProtocol.
/// </summary>
global using PROTOCOL = eProtocol;
