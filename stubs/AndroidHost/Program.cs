// Stand-in for the phone as a program (no Android here): the start command; the link is the optional argument.
using AndroidHost;

Console.WriteLine(PhoneHost.Start(args.FirstOrDefault()));
while (Console.ReadLine() is { } command)
{
    Console.WriteLine(PhoneHost.Execute(command));
}
