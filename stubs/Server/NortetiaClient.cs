// Stand-in for the game's server client (namespace NortetiaClient). The files joined so far only
// import the namespace; the handlers they call are added here as their files are joined.
namespace NortetiaClient
{
}
