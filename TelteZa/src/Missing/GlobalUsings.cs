// UserObject and ConnectDatabase live in namespace clientlevel: TelteZaClass.DematRequestReKyc.cs names them
// clientlevel.UserObject and clientlevel.ConnectDatabase. The other TelteZaClass files use the
// bare names, and half of them do not import clientlevel, so the namespace is imported here
// for every file of the project.
global using clientlevel;
