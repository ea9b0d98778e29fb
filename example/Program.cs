// Plays the engine's part: loads the title screen, then runs one typed command a line.
string line;
Host.Start();
while ((line = System.Console.ReadLine()) != null) Host.Command(line);
