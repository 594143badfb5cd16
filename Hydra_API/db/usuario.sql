-- Hydra's application user (run as root): the program's database hydradev, the test databases hydradev_% and the local copy hydradev_localhost
CREATE USER IF NOT EXISTS 'hydra'@'localhost' IDENTIFIED VIA mysql_native_password USING PASSWORD('hydra');
CREATE USER IF NOT EXISTS 'hydra'@'127.0.0.1' IDENTIFIED VIA mysql_native_password USING PASSWORD('hydra');
GRANT ALL ON `hydradev`.* TO 'hydra'@'localhost' WITH GRANT OPTION;
GRANT ALL ON `hydradev`.* TO 'hydra'@'127.0.0.1' WITH GRANT OPTION;
GRANT ALL ON `hydradev\_%`.* TO 'hydra'@'localhost' WITH GRANT OPTION;
GRANT ALL ON `hydradev\_%`.* TO 'hydra'@'127.0.0.1' WITH GRANT OPTION;
GRANT CREATE USER, RELOAD ON *.* TO 'hydra'@'localhost';
GRANT CREATE USER, RELOAD ON *.* TO 'hydra'@'127.0.0.1';
