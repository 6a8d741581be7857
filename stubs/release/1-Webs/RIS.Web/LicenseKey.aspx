<!DOCTYPE html>
<html>
<head><title>License key</title></head>
<body>
  <span id="lblKey">SAMPLE-LICENSE-KEY-0001</span>
</body>
</html>
