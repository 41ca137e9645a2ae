// Stands in for the game's Socket.IO server: pairs two players for a battle, relays the lobby
// chat and the battle's messages. Bound to this machine; the port is PORT (0 takes a free one).
const http = require('http');
const { Server } = require('socket.io');

const server = http.createServer();
const io = new Server(server);
let waiting = null;

io.on('connection', (socket) => {
  // The chat's join carries the name and ends at ConnectSuccess; the battle's join has no data
  // and waits for a second one.
  socket.on('join', (data) => {
    socket.emit('ConnectSuccess');
    if (data) return;
    if (waiting && waiting.connected && waiting !== socket) {
      waiting.emit('MatchingSuccess', { team: 0 });
      socket.emit('MatchingSuccess', { team: 1 });
      waiting = null;
    } else {
      waiting = socket;
    }
  });
  socket.on('message', (data) => io.emit('Message', data));
  socket.on('createRobot', (data) => socket.broadcast.emit('createRobot', data));
  socket.on('attackRobot', (data) => io.emit('attackRobot', data));
});

server.listen(Number(process.env.PORT || 4567), '127.0.0.1', () => {
  console.log(`listening on ${server.address().port}`);
});
